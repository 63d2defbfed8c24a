using UnityEngine;

public class MeshVelo : MonoBehaviour
{
    static MeshVelo self;
    Vector3 restPosition;

    void Awake()
    {
        self = this;
        restPosition = transform.position;
    }

    /// <summary>
    /// Puts the speed mesh back at rest.
    /// </summary>
    public static void setPos() {
        if (self) {
            self.transform.position = self.restPosition;
        }
    }
}
