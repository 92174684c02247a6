/*
 * Shows the player's gold and jewels once the save data has loaded, and adds experience when Fire2
 * is pressed.
 */
using UnityEngine;
using System.Collections;

public class PlayerDataUIManager : Singleton<PlayerDataUIManager> {

	[Header("[ PlayerDataUI ]")]
    public UILabel goldLabel;
	public UILabel jewelLabel;
	public UILabel levelLabel;
	public UISlider uiSlider;

    float maxExp;
    float exp;

    void OnEnable()
    {
        StartCoroutine(WaitLoad());
    }

    IEnumerator WaitLoad()
    {
        // Polls once per frame and restarts on every enable, so the labels refresh each time the
        // object is enabled again.
        while (SaveLoadDataManager.GetInstance.isLoad == false)
        {
            yield return null;
        }
        UpdatePlayerDataUI();
    }

    void Update()
    {
        if (Input.GetButtonDown("Fire2") == true)
        {
            AddExp();
        }
    }

	public void UpdatePlayerDataUI()
	{
		if (SaveLoadDataManager.userData == null) return;
        // The "###0" format prints whole numbers without group separators and still prints "0" for
        // zero, e.g. 1234 becomes "1234".
        goldLabel.text  = SaveLoadDataManager.userData.Gold.ToString("###0");
		jewelLabel.text = SaveLoadDataManager.userData.Jewel.ToString("###0");
	}

    void AddExp()
    {
        SaveLoadDataManager.AddExp(50.0f);
    }

    public void UpdateMaxExp()
    {
        // The scaled value is written back, so calls compound: MaxExp 100 at Level 3 becomes 100 ×
        // 1.15² = 132.25, and a second call makes about 174.9.
        SaveLoadDataManager.userData.MaxExp = SaveLoadDataManager.userData.MaxExp * Mathf.Pow(1.15f, SaveLoadDataManager.userData.Level - 1);
        maxExp = SaveLoadDataManager.userData.MaxExp;
        exp = SaveLoadDataManager.userData.Exp;
    }
}
