using UnityEngine;

public class btnClick_c : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// OnMouseUp only fires with a collider on this object. Forwards this GameObject to the
    /// grandparent's Click1.
    /// </summary>
    void OnMouseUp()
    {
        transform.parent.parent.SendMessage("Click1", gameObject);
    }

  

    // Update is called once per frame
    void Update()
    {

    }


}
