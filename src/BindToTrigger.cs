/*
 * Logs every collider entering this object's trigger, and fires the UnityEvent only when the
 * entering object's name is exactly "Player".
 */
using UnityEngine;
using UnityEngine.Events;

public class BindToTrigger : MonoBehaviour
{
    public UnityEvent Event;

    public GameObject player;

    void Awake()
    {
        if (Event == null)
            Event = new UnityEvent();
    }


    void OnTriggerEnter(Collider collider)
    {
        Debug.LogFormat("Something entered me, its name was {0}", collider.gameObject.name);

        if (collider.gameObject.name == "Player")
            Event.Invoke();
    }

}
