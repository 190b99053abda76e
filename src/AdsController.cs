/*
 * Hides every object in _MainCanvas, then shows an ad once one is ready. A second coroutine
 * freezes game time, waits while the ad plays, restores the old time scale and loads a named
 * scene, so callers start both together.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class AdsController : MonoBehaviour {

    public GameObject[] _MainCanvas;


    public IEnumerator ShowAd () {
        foreach(GameObject go in _MainCanvas)
        {
            go.SetActive(false);
        }

        while (!Advertisement.IsReady()) {
            yield return null;
        }

        Advertisement.Show();
    }

    public IEnumerator WaitForAd(string scenename) {
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0.0f;
        // Waits up to five seconds for an ad that is not ready yet, so ShowAd can still show it.
        float waited = 0f;
        while (!Advertisement.IsReady() && !Advertisement.isShowing && waited < 5f) {
            waited += Time.unscaledDeltaTime;
            yield return null;
        }
        // The extra frame gives a Show call made by ShowAd time to set isShowing before the loop
        // below checks it.
        yield return null;

        while (Advertisement.isShowing) {
            yield return null;
        }
        Time.timeScale = currentTimeScale;

        SceneManager.LoadScene(scenename);
    }
}
