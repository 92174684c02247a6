/*
 * Binds the settings panel to SaveLoadDataManager. Each time the panel is enabled, it loads the
 * saved gyro, flash, sensitivity, auto-bullet, touch and language values into its controls. Each
 * handler writes one control's new value back. The sensitivity sprites are shown only while their
 * gyro or touch toggle is on.
 */
using UnityEngine;

public class SettingControl : MonoBehaviour
{
    public UIToggle gyroToggle;
    public UISlider sensitiveSlider;
    public UIToggle touchToggle;
    public UISlider touchSenstiviveSlider;
    public UIToggle flashToggl;
    public UIToggle autoBulletToggle;

    public UIToggle eng;
    public UIToggle kor;
    public UIToggle jap;


    public UISprite[] spr_Sensitive;
    public UISprite[] spr_TouchSensitive;


    void OnEnable()
    {

        gyroToggle.value = SaveLoadDataManager.GetUseGyro();
        flashToggl.value = SaveLoadDataManager.GetUseFlash();
        sensitiveSlider.value = SaveLoadDataManager.GetSensitve();

        autoBulletToggle.value = SaveLoadDataManager.GetisAutobullet();

        touchToggle.value = SaveLoadDataManager.GetUseTouch();
        touchSenstiviveSlider.value = SaveLoadDataManager.GetTouchSensitive();

        for (int i = 0; i < spr_Sensitive.Length; i++)
        {
            spr_Sensitive[i].enabled = gyroToggle.value;
        }
        for (int i = 0; i < spr_TouchSensitive.Length; i++)
        {
            spr_TouchSensitive[i].enabled = touchToggle.value;
        }

        // A language toggle is on only when its LanguageSelect.myLanguage equals the saved
        // language, so at most one is on if the three languages differ.
        eng.value = (eng.GetComponent<LanguageSelect>().myLanguage == SaveLoadDataManager.GetLang()) ? true : false;
        kor.value = (kor.GetComponent<LanguageSelect>().myLanguage == SaveLoadDataManager.GetLang()) ? true : false;
        jap.value = (jap.GetComponent<LanguageSelect>().myLanguage == SaveLoadDataManager.GetLang()) ? true : false;
    }

    public void ToggleLang_eng()
    {
        // The saved value comes from the toggle's LanguageSelect, while Localization gets a fixed
        // name, so the two must stay matched.
        SaveLoadDataManager.SetLang(eng.GetComponent<LanguageSelect>().myLanguage);
        Localization.language = "English";
    }

    public void ToggleLang_kor()
    {
        SaveLoadDataManager.SetLang(kor.GetComponent<LanguageSelect>().myLanguage);
        Localization.language = "Korean";
    }

    /// <summary>
    /// Like the other two, the saved language and Localization.language change together.
    /// </summary>
    public void ToggleLang_jap()
    {
        SaveLoadDataManager.SetLang(jap.GetComponent<LanguageSelect>().myLanguage);
        Localization.language = "Japanese";
    }

    #region Gyro
    /// <summary>
    /// Saves the toggle state and shows or hides the gyro sensitivity sprites to match, as OnEnable
    /// does.
    /// </summary>
    public void gyroToggleControl()
    {
        SaveLoadDataManager.SetUsegyro(gyroToggle.value);

        for (int i = 0; i < spr_Sensitive.Length; i++)
        {
            spr_Sensitive[i].enabled = gyroToggle.value;
        }
    }

    public void FlashToggleControl()
    {
        SaveLoadDataManager.SetUseFlash(flashToggl.value);
    }

    /// <summary>
    /// Saves the slider's value as it is; NGUI sliders keep it between 0 and 1.
    /// </summary>
    public void SensitiveSliderControl()
    {
        SaveLoadDataManager.SetSensitive(sensitiveSlider.value);
    }
    #endregion

    public void AutoBulletToggleControl()
    {
        SaveLoadDataManager.SetisAutobullet(autoBulletToggle.value);
    }

    #region Touch
    /// <summary>
    /// Works like the gyro handler, for touch input and its sensitivity sprites.
    /// </summary>
    public void touchToggleControl()
    {
        SaveLoadDataManager.SetUseTouch(touchToggle.value);

        for (int i = 0; i < spr_TouchSensitive.Length; i++)
        {
            spr_TouchSensitive[i].enabled = touchToggle.value;
        }
    }

    public void TouchSensitiveSliderControl()
    {
        SaveLoadDataManager.SetTouchSensitive(touchSenstiviveSlider.value);
    }
    #endregion
}
