using UnityEngine;

/// <summary>
/// The in-game control sets: analogue or digital, as chosen on the intro, and the bottom buttons.
/// </summary>
public class ControlHandler : MonoBehaviour
{
    public static ControlHandler self;
    public static bool throttleDown;

    public GameObject analogueControls;
    public GameObject digitalControls;
    public GameObject bottomControls;

    void Awake()
    {
        self = this;
    }

    public static void showControls() {
        self.analogueControls.SetActive(Persistent.analogue);
        self.digitalControls.SetActive(!Persistent.analogue);
        self.bottomControls.SetActive(true);
    }

    public static void hideControls() {
        self.analogueControls.SetActive(false);
        self.digitalControls.SetActive(false);
        hideBottomControls();
    }

    public static void hideBottomControls() {
        self.bottomControls.SetActive(false);
    }
}
