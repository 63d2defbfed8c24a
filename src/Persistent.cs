using UnityEngine;

/// <summary>
/// The object that lasts the whole run: the pause camera, the in-game quads, the level-select badge
/// materials, the toast and the game-wide flags.
/// </summary>
public class Persistent : MonoBehaviour
{
    public static Persistent self;

    public Camera secondCamera;
    public GameObject radar_quad;
    public GameObject velo_quad;
    public GUIText toastText;

    public Material material_select_lock;
    public Material materials_select_blank;
    public Material material_select_one;
    public Material material_select_two;
    public Material material_select_full;

    public static bool testing = false;
    public static bool analogue = false;
    public static bool disableAds = false;
    public static int crash_reason = 0;
    /// <summary>
    /// Seconds the toast stays up.
    /// </summary>
    public static float toastTimer = 0;

    /// <summary>
    /// Each crash reason is the index of its text in the localized "crashReasons" array.
    /// </summary>
    public const int CRASH_REASON_ROUGH_LANDING = 1;
    public const int CRASH_REASON_TOOCLOSE = 2;
    public const int CRASH_REASON_OUT_OF_MISSILES = 3;
    public const int CRASH_REASON_OOB = 4;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
        if (toastTimer > 0) {
            toastTimer -= Time.deltaTime;
            if (toastTimer <= 0) {
                Toast("");
            }
        }
    }

    public void disableUI() {
        ControlHandler.hideControls();
        iPhoneTextCS.clearMe();
    }

    /// <summary>
    /// Escape opens the exit screen, unless it is open already.
    /// </summary>
    public static void checkEscapeKeyForExitScreen() {
        if (Input.GetKeyDown(KeyCode.Escape) && !self.secondCamera.enabled) {
            Menu_Ingame.showBackScreen();
        }
    }

    public static void Toast(string text) {
        self.toastText.text = text;
        self.toastText.gameObject.SetActive(text != "");
    }
}
