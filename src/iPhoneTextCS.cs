/*
 * Shows one line of text, mirrored into subFont, through a static self set in Awake. setText
 * builds the default line as the localized "level" word plus the level number spelled digit by
 * digit from the "numbers" array; for level 12 that is numbers[1] followed by numbers[2]. A
 * non-empty argument replaces this line. clearMe hides the object, and both methods do nothing
 * when self is null.
 */
using UnityEngine;

public class iPhoneTextCS : MonoBehaviour
{
    public static iPhoneTextCS self;


    void Awake()
    {
        self = this;
    }

   

     public GUIText subFont;



    public static void setText(string inString = "") {

        if (self !=null) {
            string numString = "";
            for (int i = 0; i < Menu_LevelSelect.currentLevelID.ToString().Length; i++) {
                numString += Localization.Instance.ArrayStrings["numbers"][int.Parse(Menu_LevelSelect.currentLevelID.ToString()[i].ToString())];
            }
            string val = Localization.Instance.TextStrings["level"] + " " + numString;
            if (inString != "") {
                val = inString;
            }

            self.gameObject.SetActive(true);
            self.gameObject.GetComponent<GUIText>().text = val;
            self.subFont.text = val;
        }
    }


    public static void clearMe() {
        if (self !=null) {
            self.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        
    }
}
