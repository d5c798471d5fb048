using UnityEngine;

/// <summary>
/// On a close-up panel: a click on its "return" child closes the close-up, one step back through
/// the panel stack. baseGuizi's auto close fakes the same click.
/// </summary>
public class guiziContl : MonoBehaviour
{
    void Awake()
    {
        NewEventInterface.AddOnEvent(transform.Find("return"), Click, "onClick");
    }

    public void Click(Transform tr)
    {
        if (tr == null || tr.name != "return")
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        gameSceneManager.instance.lastPanel();
    }
}
