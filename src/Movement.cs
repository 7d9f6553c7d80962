/*
 * Moves a CharacterController from the horizontal and vertical input axes on each physics step.
 * Input becomes a velocity in this object's local space, and the step then adds jumping and
 * gravity. While airborne, the velocity blends toward the input instead of following it directly.
 */
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class Movement : MonoBehaviour {

	[Tooltip ("How fast the character moves when walking (units per second).")]
	[SerializeField] private float moveSpeed = 4.0f;
	[Tooltip ("Should Jumping be allowed?")]
	[SerializeField] private bool allowJump = true;
	[Tooltip ("How high should the character jump (in units).")]
	[SerializeField] private float jumpHeight = 1.5f;
	[Tooltip ("Gravity in units per second.")]
	[SerializeField] private float gravity = 30.0f;
	[Tooltip ("How much maneuverability should remain in the air.")]
	[Range(0,10)]
	[SerializeField] private float airControl = 5.0f;

	private Vector3 moveDirection = Vector3.zero;

	private CharacterController controller;

	void Start()
	{
		controller = GetComponent<CharacterController>();
	}

	void FixedUpdate()
	{
        Vector3 inputDirection = new Vector3(Input.GetAxis("Horizontal"), 0.0f, Input.GetAxis("Vertical"));

		  inputDirection *= moveSpeed;

		  inputDirection = transform.TransformDirection(inputDirection);



		if(controller.isGrounded)
		{
			moveDirection = inputDirection;

			if(allowJump && Input.GetButton("Jump"))
			{
				// This launch speed peaks at jumpHeight under gravity: with the defaults,
				// sqrt(2*30*1.5) = sqrt(90), about 9.49 units per second.
				moveDirection.y = Mathf.Sqrt( 2 * gravity * jumpHeight);
			}
			else
			{
				moveDirection.y = 0;
			}
		}
		else
		{
                                // Carries the current vertical speed into the target so the lerp
                                // below steers only horizontally and leaves the jump arc intact.
                                inputDirection.y = moveDirection.y;

                    moveDirection = Vector3.Lerp(moveDirection, inputDirection, airControl * Time.deltaTime);
		}

		// Applied on every step, grounded or not; moveDirection is per second, so it is scaled by
		// deltaTime again when moved.
		moveDirection.y -= gravity * Time.deltaTime;

		controller.Move( moveDirection * Time.deltaTime);
	}

}
