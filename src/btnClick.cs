/*
 * Forwards a click on this object to its grandparent as a Click1 message, sending this GameObject.
 */
using UnityEngine;

public class btnClick : MonoBehaviour
{

    void Start()
    {
        NewEventInterface.AddOnEvent(transform, click, "onClick");
    }
    void click(Transform tr)
    {
        transform.parent.parent.SendMessage("Click1", gameObject);
    }

    

    // Update is called once per frame
    void Update()
    {

    }
}
