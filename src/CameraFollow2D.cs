using UnityEngine;

public class CameraFollow2D : MonoBehaviour
{
    public static CameraFollow2D self;

    /// <summary>
    /// True while the camera stays at a level-select anchor rather than following the plane.
    /// </summary>
    public bool oldMode = true;

    Vector3 anchor;

    void Awake()
    {
        self = this;
        anchor = transform.position;
    }

    /// <summary>
    /// Back to the level-select anchor, where the camera started.
    /// </summary>
    public static void setCamPos() {
        setCamPos(self.anchor);
    }

    public static void setCamPos(Vector3 pos) {
        self.transform.position = pos;
    }
}
