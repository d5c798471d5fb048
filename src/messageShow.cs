using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The messageBox prefab: texts "title" and "message" and a "close" button that destroys the box,
/// so the next GameManager.showMessage opens a new one.
/// </summary>
public class messageShow : MonoBehaviour
{
    void Awake()
    {
        NewEventInterface.AddOnEvent(transform.Find("close"), close, "onClick");
    }

    public void showMessage(string title, string message)
    {
        transform.Find("title").GetComponent<Text>().text = title;
        transform.Find("message").GetComponent<Text>().text = message;
    }

    void close(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Destroy(gameObject);
    }
}
