using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's text, read on first use from the TextAsset "strings": a line key=text, or key[]=a|b|c
/// for an array.
/// </summary>
public class Localization
{
    static Localization instance;

    public Dictionary<string, string> TextStrings = new Dictionary<string, string>();
    public Dictionary<string, string[]> ArrayStrings = new Dictionary<string, string[]>();

    public static Localization Instance {
        get {
            if (instance == null) {
                instance = new Localization();
                TextAsset strings = (TextAsset)Resources.Load("strings", typeof(TextAsset));
                foreach (string line in strings.text.Split('\n')) {
                    int split = line.IndexOf('=');
                    if (split < 0) {
                        continue;
                    }
                    string key = line.Substring(0, split);
                    string value = line.Substring(split + 1).TrimEnd('\r');
                    if (key.EndsWith("[]")) {
                        instance.ArrayStrings[key.Substring(0, key.Length - 2)] = value.Split('|');
                    } else {
                        instance.TextStrings[key] = value;
                    }
                }
            }
            return instance;
        }
    }
}
