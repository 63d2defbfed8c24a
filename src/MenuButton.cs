/*
 * Turns a GUITexture into a tap or click button whose action is picked by one or more boolean role
 * flags. Update counts down a lock timer and, once it reaches -1, also accepts Return, Space, R
 * and Escape shortcuts. It then asks clicked() whether a press and release landed on the texture,
 * and runs the action for every role flag that is set. clicked() only answers for the camera layer
 * that is currently showing, ignores input until the button has once been free of fingers, and
 * enlarges the button slightly while it is held. The actions call the static Menu_LevelSelect,
 * Menu_Ingame and Menu_Intro methods.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour
{
    public bool secondCamera;
    public bool buttonActive = false;
    /// <summary>
    /// Lock length in frames; starting from 20, Update needs 21 frames to bring clickTimer down to
    /// -1, the value at which input is accepted.
    /// </summary>
    const int clickTimerDefault = 20;
    public bool restartButton;
    public bool menuButton;
    public bool nextButton;
    public bool yesEnjoyButton;
    public bool yesRateButton;
    public bool noRateButton;
    public bool fastButton;
    public bool analogueButton;
    public bool digitalButton;
    public bool restartIngame;
    public bool exitIngame;
    public bool submitButton;
    public bool highScoresButton;
    public bool adButton;
    public bool moreGamesButton;
    public bool briefButton;

    public bool preExit_AdButton;
    public bool preExit_ContinueButton;
    public bool preExit_ExitButton;

    public bool rateMeButton;
    public static string adURL = "";

    /// <summary>
    /// True while a press that began on this button is still held, so that a release counts as a
    /// click only after a press on the button.
    /// </summary>
    bool wasDownInside = false;
    /// <summary>
    /// Touch count from the previous frame; a drop in the count is treated as a finger being
    /// lifted.
    /// </summary>
    int lastNumTouches;

    void Start()
    {
        
    }

    /// <summary>
    /// Locks the button again for clickTimerDefault frames; Menu_LevelSelect.showIntro calls this
    /// on the registered advert button.
    /// </summary>
    public void reLockButton() {
      clickTimer = clickTimerDefault;
    }

    /// <summary>
    /// Resting scale captured in Awake; the pressed state is drawn as this plus 0.01 on each axis,
    /// and the release restores it.
    /// </summary>
    [HideInInspector]
    public Vector3 startSize;

    void Awake()
    {
        if (adButton) {
            currentAdvertButton = this;
            reLockButton();
        }
        startSize = gameObject.transform.localScale;
    }

    /// <summary>
    /// Becomes true on the first frame in which no finger or cursor is over the button and is never
    /// cleared afterwards, so a press that was already in progress when the button appeared is
    /// ignored.
    /// </summary>
    bool had_period_where_no_fingers_down = false;

    /// <summary>
    /// On Android and iPhone this is true if any touch hits the texture; on other platforms it is
    /// true if the cursor is over it, whether or not a mouse button is held.
    /// </summary>
    private bool anyFingersDown() {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            {
                foreach (var t in Input.touches) {
                    if (GetComponent<GUITexture>().HitTest(t.position)) {
                        return true;
                    }
                }
            }
        } else {
            return GetComponent<GUITexture>().HitTest(Input.mousePosition);//down on mouse
        }
        return false;
    }

    bool clicked()
    {
        // Menu_LevelSelect.pauseGame enables the second camera, so a button with secondCamera set
        // works only while the game is paused, and any other button works only while it is not.
        if (secondCamera && !Persistent.self.secondCamera.enabled) return false;
        if (!secondCamera && Persistent.self.secondCamera.enabled) return false;

        if (!had_period_where_no_fingers_down) {
            had_period_where_no_fingers_down = !anyFingersDown();
            return false;
        }

        // Still locked: any pending press is dropped so it cannot complete as a click after the
        // lock expires.
        if (clickTimer > -1) {
            wasDownInside = false;
            return false;
        }


        // Touch path, traced: on frame A one finger is on the button, so wasDownInside becomes
        // true and lastNumTouches becomes 1. On frame B there are zero touches, so 1 > 0 and the
        // method returns true before noneDown can clear the press.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            bool noneDown = true;
            var lastNum = Input.touches.Length;
            foreach (var t in Input.touches) {
                if (GetComponent<GUITexture>().HitTest(t.position)) {
                    noneDown = false;
                }
            }
            if (!noneDown) {
                wasDownInside = true;
            }

            if (wasDownInside && lastNumTouches > lastNum) {
                wasDownInside = false;
                lastNumTouches = lastNum;
                return true;
            }
            if (noneDown) {
                wasDownInside = false;
            }
            lastNumTouches = lastNum;
        } else {
            // Mouse path: a left press over the texture arms the button, a release over it fires,
            // and moving off the texture drops the armed state.
            if (GetComponent<GUITexture>().HitTest(Input.mousePosition))//down on mouse
              {

                if (Input.GetMouseButtonDown(0)) {
                    wasDownInside = true;
                }
                if (Input.GetMouseButtonUp(0)) {//up on mouse
                  if (wasDownInside) {
                        wasDownInside = false;
                        return true;
                    } else {
                        wasDownInside = false;
                    }
                }
            }
            else {
                wasDownInside = false;
            }
        }
        // Advert and pre-exit advert buttons are not reset to startSize here, so some other code
        // can set their scale.
        if (wasDownInside) {
            transform.localScale = startSize + new Vector3(0.01f, 0.01f, 0.01f);
        }
        else if (!adButton && !preExit_AdButton) {
            transform.localScale = startSize;
        }
            
        return false;
    }

    /// <summary>
    /// Counts down once per Update while above -1; the button accepts input only at -1, and a click
    /// sets it to 40.
    /// </summary>
    public int clickTimer = clickTimerDefault;
    bool escWasDown = false;
    // Update is called once per frame

    void Update()
    {
        if (clickTimer > -1) {
            clickTimer--;
        }

        // Keyboard shortcuts are read only while unlocked. Enter or Space fire next, restart and
        // brief buttons and lock them again, but R restarts without relocking.
        if (clickTimer == -1) {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space)) {
                if (nextButton) {
                    reLockButton();
                    doNextLevel();
                }
                if (restartButton) {
                    Menu_LevelSelect.restartLevel();
                    reLockButton();
                }
                if (briefButton) {
                    Menu_LevelSelect.loadFromBrief();
                    reLockButton();
                }
            }

            if (Input.GetKeyDown(KeyCode.R) && restartIngame) {
                Menu_LevelSelect.restartLevel();
            }

            // The key-up is checked before this frame's key-down, so a single frame cannot both
            // set and use escWasDown. The continue button reacts only after Escape was pressed and
            // then released while it was unlocked.
            if (Input.GetKeyUp(KeyCode.Escape) && escWasDown) {
                escWasDown = false;
                if (preExit_ContinueButton) {
                    reLockButton();
                    Menu_Ingame.hideBackScreen();
                }
            }
            if (Input.GetKeyDown(KeyCode.Escape)) {
                escWasDown = true;
                    
            }
        }

        // Every role flag that is set runs, in the order written, so a button with several flags
        // performs several actions from one click.
        if (clicked()) {
            had_period_where_no_fingers_down = true;
            if (Persistent.self != null)
                SoundHandler.playClip(SoundHandler.self.clip_button, true);
            clickTimer = 40;

            if (briefButton) {
                Menu_LevelSelect.loadFromBrief();
            }

            if (rateMeButton) {
                StaticBits.RateMe();
            }

            if (restartButton || restartIngame) {
                GoogleAnalytics.recordEvent("Level Restarted: " + Menu_LevelSelect.currentLevelID);
                Menu_LevelSelect.restartLevel();
                numResets++;
                // Because numResets belongs to this instance, every fifth restart made through
                // this button (the 5th, 10th and so on) also requests an interstitial ad.
                if (numResets >= 5 && numResets % 5 == 0) {
                    AdMob_Manager.Instance.showInterstitial(false);
                }
                
            }
            if (menuButton || exitIngame) {
                GoogleAnalytics.recordEvent("Back to Levelselect: " + Menu_LevelSelect.currentLevelID);
                Menu_LevelSelect.show();
                AdMob_Manager.Instance.showInterstitial(false);
            }
            if (nextButton) {
                doNextLevel();

            }
            if (noRateButton) {
                doNextLevel();
            }
            if (yesEnjoyButton) {
                Menu_Ingame.showRateScreen();
            }
            if (yesRateButton) {
                StaticBits.RateMe();
                Menu_LevelSelect.show();
            }

            if (moreGamesButton) {
                GoogleAnalytics.recordEvent("MoreGames button Click:" + Menu_LevelSelect.currentLevelID);
                Application.OpenURL(StaticBits.moreGamesURL);
            }

            if (preExit_ContinueButton) {
               Menu_Ingame.hideBackScreen();
            }

            if (preExit_ExitButton) {
              GoogleAnalytics.recordEvent("ExitMenu: game quit "+Menu_LevelSelect.currentLevelID);
              Application.Quit();
            }

            // The control-scheme buttons act only while both Persistent and the intro screen
            // exist. They store the analogue or digital choice before Menu_Intro.gogo switches to
            // level select, and on Android they show the toastRate text if it is localized.
            if (Persistent.self != null && Menu_Intro.self != null) {
                if (digitalButton) {
                    Persistent.analogue = false;
                    Menu_Intro.gogo();
                    if (Localization.Instance.TextStrings.ContainsKey("toastRate") && Application.platform == RuntimePlatform.Android) {
                      NativeTools.doToast(Localization.Instance.TextStrings["toastRate"]);
                    }
                }
                if (analogueButton) {
                    Persistent.analogue = true;
                    Menu_Intro.gogo();
                    if (Localization.Instance.TextStrings.ContainsKey("toastRate") && Application.platform == RuntimePlatform.Android) {
                       NativeTools.doToast(Localization.Instance.TextStrings["toastRate"]);
                }
                }
            }
        }
    }
    int numResets = 0;
    /// <summary>
    /// Level 30 has no successor, so from it the player returns to the level select grid instead of
    /// loading level 31.
    /// </summary>
    void doNextLevel()
    {
      if (Menu_LevelSelect.currentLevelID!=30) {
              Menu_LevelSelect.nextLevel();
      } else {
        Menu_LevelSelect.show();
      }
    }

    /// <summary>
    /// Set in Awake by whichever button with adButton enabled awoke last;
    /// Menu_LevelSelect.showIntro relocks it.
    /// </summary>
    public static MenuButton currentAdvertButton;

    void OnMouseEnter()
    {
        buttonActive = true;
    }
    void OnMouseExit()
    {
        buttonActive = false;
    }
}
