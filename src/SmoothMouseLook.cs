/*
 * Turns mouse movement into first-person look: horizontal motion yaws this body and vertical
 * motion pitches the child camera within limits. Each frame, Update passes the raw delta through
 * EaseMouseDelta, which scales it and blends it with the previous smoothed value. It then rebuilds
 * both rotations from the accumulated angles on top of the orientations captured in Start.
 */
using UnityEngine;

[AddComponentMenu("MouseLook ")]
public class SmoothMouseLook : MonoBehaviour
{
    [Tooltip("How fast to turn when moving the mouse (bigger=faster, X: left<->right, Y: up<->down).")]
    [SerializeField] private Vector2 mouseSensitivity = new Vector2(70.0f, 60.0f);

    [Tooltip("How smooth/mushy the mouse movement becomes (bigger=smoother, X: left<->right, Y: up<->down).")]
    [SerializeField] private Vector2 smoothing = new Vector2(2.0f, 2.0f);

    [Tooltip("How many degrees the head can look up at max.")]
    [SerializeField] private float headUpperAngleLimit = 85.0f;

    [Tooltip("How many degrees the head can look down at max.")]
    [SerializeField] private float headLowerAngleLimit = -80.0f;

    [Tooltip("Invert Mouse Control for up<->down.")]
    [SerializeField] private bool InvertAxisY = true;

    private float yaw   = 0.0f;    
	private float pitch = 0.0f;            

    private Quaternion bodyStartOrientation;
    private Quaternion headStartOrientation;

    private Transform head;

    private Vector2 smoothedMouseDelta = new Vector2();

    void Start()
    {
        // Uses the first Camera on this object or its children as the head; if none exists, Start
        // throws.
        head = GetComponentInChildren<Camera>().transform;

        bodyStartOrientation = this.transform.localRotation;
        headStartOrientation = head.transform.localRotation;

        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    Vector2 EaseMouseDelta(Vector2 mouseDelta)
    {
        mouseDelta.x *= mouseSensitivity.x * smoothing.x * Time.deltaTime;
        mouseDelta.y *= mouseSensitivity.y * smoothing.y * Time.deltaTime;

        // Each call moves 1/smoothing of the way toward the new delta, so with smoothing 2 a
        // steady scaled delta of 4 yields 2, then 3, then 3.5.
        smoothedMouseDelta.x = Mathf.Lerp(smoothedMouseDelta.x, mouseDelta.x, 1f / smoothing.x);
        smoothedMouseDelta.y = Mathf.Lerp(smoothedMouseDelta.y, mouseDelta.y, 1f / smoothing.y);

        return smoothedMouseDelta;   
    }

    void Update()
    {     
        Vector2 mouseDelta = new Vector2(Input.GetAxisRaw("Mouse X"),
                                         Input.GetAxisRaw("Mouse Y"));

        if (InvertAxisY)
            mouseDelta.y = mouseDelta.y * -1;

        smoothedMouseDelta = EaseMouseDelta(mouseDelta);

        yaw   += smoothedMouseDelta.x;
        pitch += smoothedMouseDelta.y;

        // Only pitch is clamped, by default to between -80 and 85 degrees, while yaw grows without
        // bound.
        pitch = Mathf.Clamp(pitch, headLowerAngleLimit, headUpperAngleLimit);

        Quaternion yRotation = Quaternion.AngleAxis(yaw, Vector3.up);
        Quaternion xRotation = Quaternion.AngleAxis(pitch, Vector3.right);

        // Rotations are rebuilt from the totals rather than applied incrementally, so the clamp
        // holds and the starting orientations are kept.
        this.transform.localRotation = yRotation * bodyStartOrientation;
        head.localRotation = xRotation * headStartOrientation;
    }
}
