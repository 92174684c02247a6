/*
 * Sets NGUI's Localization language from whichever toggle fired, choosing by whether its name
 * contains Korean or English.
 */
using UnityEngine;

public class LanguageChange : MonoBehaviour {

    private string kor = "Korean";
    private string eng = "English";

    public void ToggleLanguage()
    {

        // Only the toggle that was switched on changes the language.
        if(UIToggle.current.value == true) {
            // A name containing both words selects Korean, because Korean is tested first.
            if(UIToggle.current.name.Contains("Korean")) {
                Localization.language = kor;
                Debug.Log("d");
            }
            else if(UIToggle.current.name.Contains("English")) {
                Localization.language = eng;
                Debug.Log("d2");
            }
        }
    }
}
