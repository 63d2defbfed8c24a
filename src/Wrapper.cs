public class Wrapper
{
    /// <summary>
    /// Frees what the cleared level left.
    /// </summary>
    public static void cleanup() {
        System.GC.Collect();
    }
}
