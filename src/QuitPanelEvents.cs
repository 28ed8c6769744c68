/*
 * Handles clicks on the quit panel. The action is chosen by the clicked control's name, after
 * playing the audio source on the object named "Main Camera".
 */
using UnityEngine;

public class QuitPanelEvents : MonoBehaviour {
    public dfPanel MainMenuPanel,QuitPanel;

    public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
    {
        // The sound plays on every click, including clicks on controls that match none of the
        // names below.
        GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
        if (control.name == "YesButton")
        {
            Application.Quit();

        }
        if (control.name == "RateUsButton")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.belrinex.extreme.action.Sniper.war.Free_2015");
        }
        if (control.name == "NoButton")
        {
            // Cancelling loads and shows an interstitial ad, then hides the quit panel and shows
            // the main menu panel again.
            AdmobAd.Instance().LoadInterstitialAd(false);
            AdmobAd.Instance().ShowInterstitialAd();
            MainMenuPanel.IsVisible = true;
            QuitPanel.IsVisible = false;
        }
    }
}
