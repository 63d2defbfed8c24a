using UnityEngine;

/// <summary>
/// Fills the brief screen with a level's brief, in its text and shadow.
/// </summary>
public class BriefReader : MonoBehaviour
{
    public static BriefReader self;

    public GUIText briefText;
    public GUIText briefShadow;

    public static void setValuesForLevel(int inLevel) {
        string brief = Localization.Instance.ArrayStrings["briefs"][inLevel - 1];
        self.briefText.text = brief;
        self.briefShadow.text = brief;
    }
}
