using UnityEngine;

public class BodyTrigger : MonoBehaviour
{
    public static bool inLandingArea;
    public static bool finish;
}
