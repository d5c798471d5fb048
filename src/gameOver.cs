using DG.Tweening;
using UnityEngine;

/// <summary>
/// Marks the game as passed, shows the fade overlay, then loads the final screen after 2 seconds,
/// about when the overlay reaches full opacity.
/// </summary>
public class gameOver : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GameManager.GetInstance().SetIsPassOver();
        GameObject go = PanelManager.GetInstance().LoadOther("Prefabs/public/heiping", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
        timerManager.GetInstance().addTimer(2, delegate(int id, object obj)
        {
            GameObject go1 = PanelManager.GetInstance().LoadOther("Prefabs/public/gameOverShow", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
