using System.Collections.Generic;
using UnityEngine;

public class Joystick : MonoBehaviour
{
    static List<Joystick> sticks = new List<Joystick>();
    Vector3 restPosition;

    void Awake()
    {
        sticks.Add(this);
        restPosition = transform.position;
    }

    /// <summary>
    /// Puts every stick back where it woke.
    /// </summary>
    public static void restartJoysticks() {
        foreach (Joystick stick in sticks) {
            stick.transform.position = stick.restPosition;
        }
    }
}
