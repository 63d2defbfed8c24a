/*
 * Runs the level select grid and the life cycle of a level. LoadLevel either opens the brief
 * screen, which later calls loadFromBrief, or clears the current level and stores the level
 * number. LateUpdate then instantiates the "lev_N" prefab and the plane prefab from Resources.
 * RegisterBikeDidLoad and RegisterLevelDidLoad each set a flag, and whichever call completes the
 * pair runs LoadingComplete, which shows the controls and sets playing. LevelComplete and
 * LevelCrash end play and save progress or show the crash panel. State is shared through static
 * fields such as playing, loading, currentLevelID and the two caches.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Menu_LevelSelect :MonoBehaviour
{

    public GameObject loadingScreen;
    public mobileControlsCS mobControls;
    public iPhoneTextCS phoneText;
    public GUITexture moreGamesButton;

    public static Menu_LevelSelect self;


    public static bool playing;
    public static bool loading;

    public List<MeshRenderer> LevelLocks = new List<MeshRenderer>();
    public List<BoxCollider> LevelButtons = new List<BoxCollider>();
    public static string bikeString = "plane_707";
    public static bool has_selected_one_level = false;
    /// <summary>
    /// Set by show so that the next Update rebuilds the grid from PlayerPrefs.
    /// </summary>
    static bool needsRefresh = false;
    int frameCount = 0;
    public Transform toggleArrow;

    /// <summary>
    /// Which of the two camera views from SetView is active; 1 is the default.
    /// </summary>
    int curView = 1;
    bool escWasDown = false;

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// The first call on fresh save data unlocks level 1. Each of the first 30 slots is enabled
    /// when its badge is above 0 or testing is on. The lock material follows the badge: 0 or any
    /// unknown value shows the lock, 1 is blank, 2 is one, 3 is two and 4 is full. Both lists must
    /// hold at least 30 entries.
    /// </summary>
    private void refresh() {
        needsRefresh = false;
        if (PlayerPrefs.GetInt("levelMax") == 0) {
            PlayerPrefs.SetInt("levelMax", 1);
            PlayerPrefs.SetInt("badges_1", 1);
        }
        for (int i = 0; i < 30; i++) { 
            if (LevelButtons[i] && LevelLocks[i]) {
                int badge = PlayerPrefs.GetInt("badges_" + (i + 1), 0);
                LevelButtons[i].enabled = (badge > 0) || Persistent.testing;

                Renderer r = LevelLocks[i].GetComponent<Renderer>();
                r.enabled = true;
                switch (badge) {
                default:
                    r.material = Persistent.self.material_select_lock;
                    break;
                case 1:
                    r.material = Persistent.self.materials_select_blank;
                    break;
                case 2:
                    r.material = Persistent.self.material_select_one;
                    break;
                case 3:
                    r.material = Persistent.self.material_select_two;
                    break;
                case 4:
                    r.material = Persistent.self.material_select_full;
                    break;
                }
            }
        }

        if (Persistent.testing) {
            for (int i = 0; i < 30; i++) {
                    LevelLocks[i].enabled=false;
            }
        }


        
    }

    public static int currentLevelID;
    public static int levelFrameCount = 0;

    /// <summary>
    /// levelFrameCount counts physics steps only while a level is playing; ClearLevel resets it.
    /// </summary>
    void FixedUpdate() {
        if (playing) {
            levelFrameCount++;
        }
        frameCount++;

    }

    /// <summary>
    /// Finishes a load requested earlier in the frame; continueLoadingLevel sets levelCache back to
    /// -1 first, so it runs once for each request.
    /// </summary>
    void LateUpdate() {
        if (levelCache > -1) {
            continueLoadingLevel(levelCache);
        }
    }

    void showBrief(int briefNum) {
        
    }
    /// <summary>
    /// set the rotation and position of the 1st (default) and 2nd (toggled) level select view
    /// </summary>
    /// <param name="view"></param>
    /// <param name="setPos"></param>
    void SetView(int view, bool setPos) {
        CameraFollow2D.self.oldMode = true;
        if (view == 1) {
            if (setPos) {
                CameraFollow2D.setCamPos();
            }
            
            toggleArrow.localEulerAngles = new Vector3(90, 0, 0);
            curView = 1;
            
        } else if (view == 2) {
            if (setPos) {
                CameraFollow2D.setCamPos(new Vector3(-649.0549f, 2.748633f, -539.0383f));
            }
            toggleArrow.localEulerAngles = new Vector3(90, 180, 0);
            curView = 2;
        }
    }

    /// <summary>
    /// Stops early without a main camera. F2 switches on testing for the rest of the run and
    /// unlocks the grid.
    /// </summary>
    void Update()
    {
        if (!Camera.main) {
            return;
        }
        if (needsRefresh) {
            refresh();
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Input.GetKeyDown(KeyCode.F2) && !Persistent.testing) {
            Persistent.testing = true;
            refresh();
        }



        RaycastHit hit;

        // Colliders are told apart by object name: "undo" returns to the intro, "toggleView" flips
        // the view, and a level button's name is parsed as its level number.
        if (Physics.Raycast(ray, out hit)) {

            if (Input.GetMouseButtonDown(0) && hit.collider != null) {
                if (hit.collider.gameObject.name == "undo") {
                    SetView(1, false);
                    showIntro();
                } else if (hit.collider.gameObject.name == "toggleView") {
                    if (curView == 1) {
                        SetView(2, true);
                    } else {
                        SetView(1, true);
                    }

                } else if (checkHitLevelButton(hit.collider)) {
                    SetView(1, false);
                    int numberHit = int.Parse(hit.collider.gameObject.name);

                    LoadLevel(numberHit, true);
                }
            }
        }

        // Touches act only in their Began phase and only on level buttons; they also show the
        // loading screen before the brief opens.
        foreach (Touch t in Input.touches) {
            if (t.phase == TouchPhase.Began) {
                // Construct a ray from the current touch coordinates
                Ray r = Camera.main.ScreenPointToRay(t.position);



                if (Physics.Raycast(r, out hit)) {
                    if (hit.collider != null && checkHitLevelButton(hit.collider)) {
                        if (loadingScreen != null) {
                            loadingScreen.SetActive(true);
                        }

                        int numberHit = int.Parse(hit.collider.gameObject.name);
                        LoadLevel(numberHit,true);
                    }
                }

            }
        }
        // Escape opens the exit screen only while the player is neither loading nor playing.
        if (!loading && !playing) {
            Persistent.checkEscapeKeyForExitScreen();
        }


    }

    private bool checkHitLevelButton(Collider inCollider) {
        for (int i = 0; i < LevelButtons.Count; i++) {
            if (LevelButtons[i] == inCollider) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Tears down the level, relocks the advert button and hands control back to the intro screen.
    /// </summary>
    public static void showIntro() {
        ClearLevel();
        LoopScript.reset();
        self.gameObject.SetActive(false);

        GoogleAnalytics.recordEvent("Level Select");

        if (MenuButton.currentAdvertButton != null) {
            MenuButton.currentAdvertButton.reLockButton();
        }

        Menu_Intro.self.gameObject.SetActive(true);
    }

    static GameObject bikeInstance;
    static GameObject levelInstance;

    /// <summary>
    /// reloadingSameLevel is set to false at once, so the level instance is always destroyed and
    /// currentLevelID always returns to 0. The crash reason defaults to TOOCLOSE until a later
    /// crash sets it.
    /// </summary>
    public static void ClearLevel(bool reloadingSameLevel = false)
    {
        
        Joystick.restartJoysticks();
        Lever.restartJoysticks();

        reloadingSameLevel = false;

        ControlHandler.throttleDown = false;
        Persistent.crash_reason = Persistent.CRASH_REASON_TOOCLOSE;
        Persistent.self.radar_quad.SetActive(false);
        Persistent.self.velo_quad.SetActive(false);

        if (bikeInstance != null) {
            Destroy(bikeInstance);
            bike_has_loaded = false;
        }
        if (!reloadingSameLevel) {
            if (levelInstance != null) {
                Destroy(levelInstance);
                level_has_loaded = false;
            }
        }

        BatteryIndicator.flashArrow(null);

        Persistent.Toast("");
        MeshRadar.clearTargets();
        Fire.clearList();
        if (!reloadingSameLevel) {
            currentLevelID = 0;
        }
        

        BodyTrigger.inLandingArea = false;
        Menu_Ingame.clearMe();
        ControlHandler.hideControls();
        iPhoneTextCS.clearMe();

        playing = false;
        levelFrameCount = 0;
        Wrapper.cleanup();
    }

    /// <summary>
    /// Requests an interstitial unless ads are disabled, then opens the next level through its
    /// brief screen.
    /// </summary>
    public static void nextLevel() {
        if (!Persistent.disableAds) {
            AdMob_Manager.Instance.showInterstitial(false);
        }
        LoadLevel(currentLevelID + 1,true);
    }


    /// <summary>
    /// Skips the brief; the current id is captured here, before ClearLevel inside LoadLevel sets it
    /// to 0.
    /// </summary>
    public static void restartLevel() {
        LoadLevel(currentLevelID, false);
    }

    public static void loadFromBrief() {
        LoadLevel(briefCache, false);
    }

    static int briefCache = -1;
    static int levelCache = -1;

    /// <summary>
    /// showBrief true only stores the level and shows the brief panel. false starts the real load:
    /// it stores the level in levelCache, clears the old level and shows the loading screen until
    /// LateUpdate runs.
    /// </summary>
    public static void LoadLevel(int inLevel, bool showBrief= false) {
        if (showBrief) {
          briefCache=inLevel;
            self.gameObject.SetActive(false);
            Menu_Ingame.showBriefScreen(inLevel);
        } else {
            loading = true;
            self.gameObject.SetActive(true);
            has_selected_one_level = true;
            levelCache = inLevel;
            LoopScript.reset();
            ClearLevel(false);

            self.loadingScreen.SetActive(true);
        }
    }

    /// <summary>
    /// Because ClearLevel has already set currentLevelID to 0, the level prefab is instantiated for
    /// every level number other than 0.
    /// </summary>
    static void continueLoadingLevel(int inLevel) {
        levelCache = -1;
        string levelResString = "lev_" + inLevel;
        if (currentLevelID != inLevel) {
            levelInstance = (GameObject)Instantiate(Resources.Load(levelResString, typeof(GameObject)));
        }
        bikeInstance = (GameObject)Instantiate(Resources.Load(bikeString, typeof(GameObject)));

        currentLevel = levelResString;
        currentLevelID = inLevel;
        self.gameObject.SetActive(false);
    }


    public static string currentLevel = "lev_1";

    /// <summary>
    /// goStraightToIntro is not read. The method returns the camera to the grid position and sets
    /// needsRefresh so the next Update redraws the locks.
    /// </summary>
    public static void show(bool goStraightToIntro =false) {

        if (Persistent.self != null && !Persistent.disableAds) {
            AdMob_Manager.Instance.hideBanner(false);
        }
        ClearLevel();
        CameraFollow2D.self.oldMode = true;
        CameraFollow2D.setCamPos();
        needsRefresh = true;
        if (self != null) {
            self.gameObject.SetActive(true);
        }
    }


    static bool bike_has_loaded = false;
    static bool level_has_loaded = false;
    static bool adDidLoad = false;
    /// <summary>
    /// The bike and level may report in either order, and the second report triggers
    /// LoadingComplete.
    /// </summary>
    public static void RegisterBikeDidLoad() {
        bike_has_loaded = true;
        if (bike_has_loaded && level_has_loaded) {
          LoadingComplete();
        }
    }
    public static void RegisterLevelDidLoad() {
        level_has_loaded = true;
        if (bike_has_loaded && level_has_loaded) {
          LoadingComplete();
        }
    }

    /// <summary>
    /// Counts plays in PlayerPrefs under "numPlays", resets the centre text to its level title and
    /// sets playing so that FixedUpdate counts frames.
    /// </summary>
    private static void LoadingComplete() {

        CameraFollow2D.self.oldMode = false; //detach from old anchor point, move back to first person view
        ControlHandler.showControls();
        BatteryIndicator.goingForward = true;
        BatteryIndicator.force_update();

        self.loadingScreen.SetActive(false);

        self.phoneText.gameObject.SetActive(true);
        iPhoneTextCS.setText("");

        if (!Persistent.disableAds) {
            AdMob_Manager.Instance.hideBanner(false);
        }
      
        Persistent.toastTimer = 1;
        int numPlays = PlayerPrefs.GetInt("numPlays", 0);
        numPlays++;
        PlayerPrefs.SetInt("numPlays", numPlays);
        GoogleAnalytics.recordEvent("Num Plays: " + numPlays);

        playing = true;
        loading = false;
        Persistent.self.radar_quad.SetActive(true);
        Persistent.self.velo_quad.SetActive(true);
    }

    /// <summary>
    /// Saves progress. levelMax moves to currentLevelID + 1 unless it is already beyond that or is
    /// exactly 30.
    /// </summary>
    public static void LevelComplete() {
        playing = false;
        BodyTrigger.finish = true;
        Motorcycle_Controller.isControllable = false;
        if (PlayerPrefs.GetInt("levelMax") <= currentLevelID && PlayerPrefs.GetInt("levelMax") != 30) {
            PlayerPrefs.SetInt("levelMax", currentLevelID + 1);
        }

        ControlHandler.hideBottomControls();
        Menu_Ingame.showLevelPassed();
        GoogleAnalytics.recordEvent("Level Passed: " + currentLevelID);

        iPhoneTextCS.self.gameObject.SetActive(false);
        showMiddleAdmob();

        MeshRadar.setPos();
        MeshVelo.setPos();
        Persistent.self.radar_quad.SetActive(false);
        Persistent.self.velo_quad.SetActive(false);

        // Badge score runs from 2 to 4 and is saved only if it beats the stored one. Example: all
        // loops collected but time ran out gives 3, which refresh draws with material_select_two.
        int score = 2;
        if (LoopScript.did_get_all_loops) {
            score++;
        }
        if (Motorcycle_Controller.timeLeft > 0) {
            score++;
        }
        if (score > PlayerPrefs.GetInt("badges_" + currentLevelID)) {
            PlayerPrefs.SetInt("badges_" + currentLevelID, score);
        }
        // Unlocks the next level unless it already has a badge; after level 30 this writes
        // badges_31, which the grid never reads.
        if (PlayerPrefs.GetInt("badges_" + (currentLevelID + 1)) < 1) {
            PlayerPrefs.SetInt("badges_" + (currentLevelID + 1), 1);
        }

    }
    /// <summary>
    /// Swaps to the second camera and pauses the plane only during play; unPauseGame reverses the
    /// same steps.
    /// </summary>
    public static void pauseGame() {
        CameraFollow2D.self.GetComponent<Camera>().enabled = false;
        Persistent.self.secondCamera.enabled = true;
        if (playing) {
            Motorcycle_Controller.pause();
        }

    }

    public static void unPauseGame() {
        Persistent.self.secondCamera.enabled = false;
        CameraFollow2D.self.GetComponent<Camera>().enabled = true;
        if (playing) {
            Motorcycle_Controller.unpause();
        }
    }


    /// <summary>
    /// Shows the crash panel and hides the radar and velocity displays; saved progress is left
    /// unchanged.
    /// </summary>
    public static void LevelCrash() {
        playing = false;

        Menu_Ingame.showRestartScreenBasic();
        
        GoogleAnalytics.recordEvent("Level Failed: " + currentLevelID);

        iPhoneTextCS.self.gameObject.SetActive(false);
        showMiddleAdmob();

        Persistent.self.radar_quad.SetActive(false);
        Persistent.self.velo_quad.SetActive(false);
    }

    /// <summary>
    /// Loads the bottom-centre smart banner when Persistent exists and ads are not disabled.
    /// </summary>
    public static void showMiddleAdmob() {
        if (Persistent.self != null && !Persistent.disableAds) {
            AdMob_Manager.Instance.loadBanner(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.BottomCenter, true);
        }
    }
}
