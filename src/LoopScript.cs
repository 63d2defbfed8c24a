using UnityEngine;

/// <summary>
/// A level's loops. The flight, not in this code, sets did_get_all_loops.
/// </summary>
public class LoopScript : MonoBehaviour
{
    public static bool did_get_all_loops;

    void Start()
    {
        Menu_LevelSelect.RegisterLevelDidLoad();
    }

    public static void reset() {
        did_get_all_loops = false;
    }
}
