using System.Collections.Generic;
using UnityEngine;

public class Fire : MonoBehaviour
{
    static List<Fire> fires = new List<Fire>();

    void Awake()
    {
        fires.Add(this);
    }

    public static void clearList() {
        fires.Clear();
    }
}
