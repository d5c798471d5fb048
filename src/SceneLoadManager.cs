/*
 * Loading-screen step that either plays a ready video ad or, after one second, loads the next
 * scene: gameScene when GameManager.cur_level lies in 1..Max_level, home otherwise. onLoadeOver
 * loads the same target and schedules a new video request ten seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneLoadManager : MonoBehaviour
{
    public static SceneLoadManager instance;

    private void Start()
    {
        instance = this;
        
        // With a video shown, loadScene is not started, so the scene change waits for onLoadeOver.
        if (ad_script.GetInstance().theVideoIsOK && GameManager.cur_level>0 && GameManager.cur_level <= GameManager.Max_level)
        {
            ad_script.GetInstance().showVideo();
        }
        else
        {
            StartCoroutine(loadScene());
        }
        if (ad_script.instance == null)
        {
            return;
        }
        ad_script.GetInstance().hiedBanner();
    }
    IEnumerator loadScene()
    {
        yield return new WaitForSeconds(1f);
        Resources.UnloadUnusedAssets();
        if (GameManager.cur_level <= GameManager.Max_level && GameManager.cur_level>0)
        {
            Application.LoadLevelAsync("gameScene");
        }
        else
        {            
            Application.LoadLevelAsync("home");
        }
    }
    public void onLoadeOver()
    {
        changeScene();
        // Run on the kept ad object, as this loading screen is gone once the next scene is in.
        ad_script.GetInstance().StartCoroutine(reqNextVideo());

    }
    void changeScene()
    {
        if (GameManager.cur_level > 0 && GameManager.cur_level <= GameManager.Max_level)
        {
            Application.LoadLevelAsync("gameScene");
        }
        else if(GameManager.cur_level < 0 || GameManager.cur_level > GameManager.Max_level)
        {
            Application.LoadLevelAsync("home");
        }
    }
    IEnumerator reqNextVideo()
    {
        yield return new WaitForSeconds(10f);
        ad_script.GetInstance().RequestVideo();
    }
}
