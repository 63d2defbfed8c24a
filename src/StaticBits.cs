using UnityEngine;

/// <summary>
/// Store links, built from the app's identifier and company name.
/// </summary>
public class StaticBits
{
    public static string moreGamesURL = "market://search?q=pub:" + Application.companyName;

    public static void RateMe() {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
