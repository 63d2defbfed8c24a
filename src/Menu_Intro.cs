/*
 * Drives the intro screen. On Start it registers itself as self and, in testing mode, clears the
 * saved rate flag, medal and best score. Each Update requests the bottom banner once, unless ads
 * are disabled, and lets Escape open the exit screen. gogo, called by the control-scheme buttons,
 * hides the intro and shows level select. It also clears the per-visit flags so the banner is
 * requested again the next time the intro is shown.
 */
using UnityEngine;

public class Menu_Intro : MonoBehaviour
{
    public GameObject levelSelect;
	public GameObject moreGamesButton;
    public GameObject followObj;
    public GameObject lookObj;

    public static Menu_Intro self=null;

    // Use this for initialization
    void Start()
    {
        self = this;
        gameObject.SetActive(true);
        if (Persistent.testing) {
            PlayerPrefs.SetInt("shownRateScreen", 0);
            PlayerPrefs.SetInt("medal", 0);
            PlayerPrefs.SetFloat("best", 0);
            PlayerPrefs.Save();
        }
    }

    static bool addedIAS = false;
	static bool addedAdmob = false;
    int frameCount = 0;
    int fixedFrameCount = 0;
    bool escWasDown = false;
    int framesSinceIAS = -1;


    void FixedUpdate() {
        fixedFrameCount++;
    }
    // Update is called once per frame
    void Update()
    {
        if (Persistent.self != null) {
            if (!Persistent.disableAds) {
                // addedAdmob is static and is reset only in gogogo, so the banner is loaded once
                // per visit to the intro.
                if (!addedAdmob) {
                    addedAdmob = true;
                    AdMob_Manager.Instance.loadBanner(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.BottomCenter, true);
                }
            }
        }

        Persistent.checkEscapeKeyForExitScreen();
        frameCount++;
    }
    /// <summary>
    /// Null-safe entry point used by MenuButton; it does nothing if no intro has started.
    /// </summary>
    public static void gogo() {
        if (self != null) {
            self.gogogo();
        }
    }
    private void gogogo() {
        levelSelect.SetActive(true);
        Menu_LevelSelect.show();
        gameObject.SetActive(false);
        addedIAS = false;
		addedAdmob = false;
        frameCount = 0;
        framesSinceIAS = -1;
    }
}
