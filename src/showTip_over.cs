/*
 * On each enable, shows 1000 plus the saved deadTimer (25 shows "1025") and reveals the gotohome
 * button after four seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class showTip_over : MonoBehaviour {
    Transform gotohome;
	// Use this for initialization
	void OnEnable () {
        gotohome = transform.Find("gotohome");
        NewEventInterface.AddOnEvent(gotohome, click, "onClick");
        int deadTimer = PlayerPrefs.GetInt("deadTimer", 0);
        transform.Find("Text").GetComponent<Text>().text = 1000 + deadTimer + string.Empty;
        timerManager.GetInstance().addTimer(4, (id, obj) => {
            gotohome.gameObject.SetActive(true);
        });
	}
    /// <summary>
    /// Does nothing until the ad object exists. Otherwise it hides the banner, sets level 122 and
    /// loads the loading scene asynchronously.
    /// </summary>
    void click(Transform tr) {
        if (ad_script.instance == null) {
            return;
        }
        ad_script.GetInstance().hiedBanner();
        GameManager.cur_level = 122;
        Application.LoadLevelAsync("loading");
    }
}
