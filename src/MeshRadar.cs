using System.Collections.Generic;
using UnityEngine;

public class MeshRadar : MonoBehaviour
{
    static MeshRadar self;
    static List<GameObject> targets = new List<GameObject>();
    Vector3 restPosition;

    void Awake()
    {
        self = this;
        restPosition = transform.position;
    }

    public static void clearTargets() {
        targets.Clear();
    }

    /// <summary>
    /// Puts the radar mesh back at rest.
    /// </summary>
    public static void setPos() {
        if (self) {
            self.transform.position = self.restPosition;
        }
    }
}
