using UnityEngine;

/// <summary>
/// The plane. Its flight is not in this code; it sets timeLeft and bikePos.
/// </summary>
public class Motorcycle_Controller : MonoBehaviour
{
    public static bool isControllable;
    public static float timeLeft;
    public static float bikePos;

    void Start()
    {
        isControllable = true;
        Menu_LevelSelect.RegisterBikeDidLoad();
    }

    public static void pause() {
        isControllable = false;
    }

    public static void unpause() {
        isControllable = true;
    }
}
