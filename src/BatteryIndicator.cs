using UnityEngine;

/// <summary>
/// The in-game arrow that shows the plane's direction, and the arrow that flashes, if any.
/// </summary>
public class BatteryIndicator : MonoBehaviour
{
    public static BatteryIndicator self;
    public static bool goingForward = true;

    static GameObject flashingArrow;
    int frameCount = 0;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
        frameCount++;
        if (flashingArrow) {
            flashingArrow.SetActive(frameCount / 10 % 2 == 0);
        }
    }

    public static void force_update() {
        self.transform.localEulerAngles = new Vector3(0, 0, goingForward ? 0 : 180);
    }

    public static void flashArrow(GameObject arrow) {
        if (flashingArrow) {
            flashingArrow.SetActive(true);
        }
        flashingArrow = arrow;
    }
}
