/*
 * Holds the in-game overlay panels: brief, win, restart, rate, enjoy and back (pause). It is kept
 * as a single instance that survives scene loads, and static methods show or hide its panels.
 * clearMe deactivates every panel, and each show method turns on one panel, usually together with
 * the full-screen click guard. The win and restart methods choose their text from game state and
 * write the same string into two GUITexts. Apart from clearMe, every static method uses self
 * without a null check, so Awake must have run first.
 */
using UnityEngine;

public class Menu_Ingame : MonoBehaviour
{
    public GameObject WinScreen;
    public GameObject WinScreenLastLevel;
    public GameObject RestartScreen;
    public GameObject MenuBackground;
    public GameObject enjoyScreen;
    public GameObject rateScreen;
    public GameObject clickGuard;
    public GameObject RestartScreenBasic;
    public GameObject briefScreen;
    public GameObject backScreen;
    public BriefReader briefReader;


    public static Menu_Ingame self;

    public GUIText medalText1;
    public GUIText medalText2;

    public GUIText bestScore1;
    public GUIText bestScore2;

    public GUIText myScore1;
    public GUIText myScore2;

    public GUIText restartText1;
    public GUIText restartText2;

    public GUIText winText1;
    public GUIText winText2;

    /// <summary>
    /// Indexed by the medal value saved in PlayerPrefs; showRestartScreen only assigns indices 0 to
    /// 4.
    /// </summary>
    public static string[] medalNames = new string[] { "Bronze",
                                                    "Silver",
                                                    "Gold",
                                                    "Platinum", 
                                                    "Awesome" ,
                                                    "Cheater",    
    
    };


    /// <summary>
    /// Null-safe reset of every panel; Menu_LevelSelect.ClearLevel and showRateScreen call it.
    /// </summary>
    public static void clearMe() {
        if (self!=null) {
            self.WinScreen.SetActive(false);
            self.WinScreenLastLevel.SetActive(false);
            self.RestartScreen.SetActive(false);
            self.MenuBackground.SetActive(false);
            self.enjoyScreen.SetActive(false);
            self.rateScreen.SetActive(false);
            self.clickGuard.SetActive(false);
            self.RestartScreenBasic.SetActive(false);
            self.briefScreen.SetActive(false);
            self.backScreen.SetActive(false);

        }
    }


    /// <summary>
    /// The first instance is kept across loads and becomes self, and every later copy destroys
    /// itself. The click guard is sized to the screen once, in pixels, when this happens.
    /// </summary>
    void Awake()
    {
        if (!created) {
            DontDestroyOnLoad(gameObject);
            created = true;
            self = this;
            if (clickGuard!=null) {
                clickGuard.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);
            }
        } else {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Static, so it stays true for the rest of the run after the first Awake.
    /// </summary>
    static bool created = false;




    /// <summary>
    /// Makes the opening of the first brief screen in a run the only one that requests an
    /// interstitial.
    /// </summary>
    public static bool shownOneBrief = false;

    /// <summary>
    /// Points the brief reader at this instance's reader before filling it, then disables
    /// Persistent's UI and covers the screen with the click guard.
    /// </summary>
    public static void showBriefScreen(int inLevel) {
        BriefReader.self = self.briefReader;
        BriefReader.setValuesForLevel(inLevel);


        Persistent.self.disableUI();
        self.clickGuard.SetActive(true);
        self.briefScreen.SetActive(true);

        if (!shownOneBrief) {
            shownOneBrief = true;
            AdMob_Manager.Instance.showInterstitial(false);
        }
    }

    public static void showEnjoyScreen() {
        Persistent.self.disableUI();
        self.enjoyScreen.SetActive(true);
        self.clickGuard.SetActive(true);
    }

    public static void showRateScreen() {
        clearMe();
        iPhoneTextCS.clearMe();
        ControlHandler.hideControls();
        self.rateScreen.SetActive(true);
        self.clickGuard.SetActive(true);
    }

    /// <summary>
    /// The default message is fullComplete. A timeout replaces it with lateComplete and removes the
    /// left wing, and missing loops replaces it with missComplete and removes the right wing. Late
    /// and missing loops together give missComplete with no wings.
    /// </summary>
    public static void showLevelPassed() {

        Winimation.leftWing = true;
        Winimation.rightWing = true;

        string wt=Localization.Instance.TextStrings["fullComplete"];

        if (Motorcycle_Controller.timeLeft <=0) {
            wt = Localization.Instance.TextStrings["lateComplete"];
            Winimation.leftWing = false;
        }
        if (!LoopScript.did_get_all_loops) {
            wt = Localization.Instance.TextStrings["missComplete"];
            Winimation.rightWing = false;
        }
        Winimation.shouldReset = true;

        self.winText1.text = wt;
        self.winText2.text = wt;
        if (Menu_LevelSelect.currentLevelID != 30) {
          self.WinScreen.SetActive(true);
        } else {
          self.WinScreenLastLevel.SetActive(true);
        }
    }

    /// <summary>
    /// Pausing swaps to the second camera, which is the layer that MenuButton instances with
    /// secondCamera set listen on.
    /// </summary>
    public static void showBackScreen(int nextScreen = 0) {
        Menu_LevelSelect.pauseGame();
        self.backScreen.SetActive(true);
        
            AdMob_Manager.Instance.hideBanner(true);
        
        GoogleAnalytics.recordEvent("Exit Screen: " + Menu_LevelSelect.currentLevelID);
    }

    public static void hideBackScreen() {
        Menu_LevelSelect.unPauseGame();
        self.backScreen.SetActive(false);
        
            AdMob_Manager.Instance.showBanner(true, false);
        
        GoogleAnalytics.recordEvent("ExitMenu: Level Continued: " + Menu_LevelSelect.currentLevelID);
    }

    /// <summary>
    /// Picks an entry of the crashReasons array from Persistent.crash_reason; when no listed reason
    /// matches, entry 0 is used.
    /// </summary>
    public static void showRestartScreenBasic() {
        string rt = Localization.Instance.ArrayStrings["crashReasons"][0];

        if (Persistent.crash_reason == Persistent.CRASH_REASON_ROUGH_LANDING) {
            rt = Localization.Instance.ArrayStrings["crashReasons"][1];
        }

        if (Persistent.crash_reason == Persistent.CRASH_REASON_TOOCLOSE) {
            rt = Localization.Instance.ArrayStrings["crashReasons"][2];
        }
        if (Persistent.crash_reason == Persistent.CRASH_REASON_OUT_OF_MISSILES) {
            rt = Localization.Instance.ArrayStrings["crashReasons"][3];
        }

        if (Persistent.crash_reason == Persistent.CRASH_REASON_OOB) {
            rt = Localization.Instance.ArrayStrings["crashReasons"][4];
        }

        self.restartText1.text = rt;
        self.restartText2.text = rt;

        ControlHandler.hideBottomControls();

        self.RestartScreenBasic.SetActive(true);

    }
    /// <summary>
    /// The best distance and the medal are stored in PlayerPrefs, and the medal is recomputed only
    /// when a new best is set. Worked example: 150.7 m floors to 150, which beats a stored best of
    /// 90, so 150 is saved and the medal becomes 3 (Platinum).
    /// </summary>
    public static void showRestartScreen() {
        self.RestartScreen.SetActive(true);



        float distance = Mathf.Floor(Motorcycle_Controller.bikePos);
        float bestScore = PlayerPrefs.GetFloat("best", 0);
        int medal = PlayerPrefs.GetInt("medal", 0);
        if (distance > bestScore) {
            bestScore = distance;
            PlayerPrefs.SetFloat("best", bestScore);
            // The thresholds are strict and checked in rising order, so the last one passed wins;
            // a best of 20 or less keeps the stored medal.
            if (bestScore > 20) {
                medal = 1;
            }
            if (bestScore > 40) {
                medal = 2;
            }
            if (bestScore > 100) {
                medal = 3;
            }
            if (bestScore > 200) {
                medal = 4;
            }
            PlayerPrefs.SetInt("medal", medal);
        }
        string medalText = "Medal: " + medalNames[medal];
        self.medalText1.text = medalText;
        self.medalText2.text = medalText;

        string bestScoreText = bestScore + "m";
        self.bestScore1.text = bestScoreText;
        self.bestScore2.text = bestScoreText;

        string myScoreText = distance + "m";
        self.myScore1.text = myScoreText;
        self.myScore2.text = myScoreText;
    }
}
