using UnityEngine;

public class LanguageChange : MonoBehaviour {

    private string kor = "Korean";
    private string eng = "English";

    public void ToggleLanguage()
    {

        // The current toggle is forced off before the check, so the branch below never runs.
        UIToggle.current.value = false;
        if(UIToggle.current.value == true) {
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
