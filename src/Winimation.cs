using UnityEngine;

/// <summary>
/// Shows a win screen's wings, one for each bonus earned.
/// </summary>
public class Winimation : MonoBehaviour
{
    public static bool leftWing;
    public static bool rightWing;
    public static bool shouldReset;

    public GameObject leftWingObject;
    public GameObject rightWingObject;

    void Update()
    {
        if (shouldReset) {
            leftWingObject.SetActive(leftWing);
            rightWingObject.SetActive(rightWing);
            shouldReset = false;
        }
    }
}
