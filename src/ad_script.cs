/*
 * Lazily creates one GameObject named "ad_script" with a GoogleMobileAdsDemoScript component and
 * caches it statically so callers share it.
 */
using UnityEngine;

public class ad_script : MonoBehaviour {
    public static GoogleMobileAdsDemoScript instance = null;
    void Start() {

    }

    public static GoogleMobileAdsDemoScript GetInstance() {
        if (instance == null) {
            GameObject game = new GameObject();
            game.name = "ad_script";
            instance = game.AddComponent(typeof(GoogleMobileAdsDemoScript)) as GoogleMobileAdsDemoScript;
        }
        return instance;
    }

}
