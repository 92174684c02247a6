/*
 * Shows first-run tutorial pages and records that the tutorial and the first rescue were seen.
 * Start reads both flags, and Tutorial shows the page and top anchor whose list index equals
 * UIChangeTab.nowTab. EndTutorial hides them all and clears the tutoring flag, and GoRescue keeps
 * its flag in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialManager : Singleton<TutorialManager> {

    public GameObject tutorialParent;
    public List<GameObject> tutorialObject;
    public List<GameObject> tutorialAnchorTop;

    public SelectUIManager uiManager;

    public GameObject rescueCursor;

    public bool isNotFirst;
    public int isFirstRescue;
    private void Start()
    {
        isNotFirst = SaveLoadDataManager.GetisTutorial();
        // GetInt returns 0 when the key is absent, so 0 means no rescue yet.
        isFirstRescue = PlayerPrefs.GetInt("firstRescue");
    }

    public void Tutorial()
    {
        tutorialParent.SetActive(!isNotFirst);
        // GetisTutoring reads this while a page is up.
        SaveLoadDataManager.userData.isTutoring = !isNotFirst;

        if(!isNotFirst)
        {
            for(int i = 0; i < tutorialObject.Count; i++)
            {
                // Both lists must follow tab order; a nowTab outside a list shows nothing from it.
                tutorialObject[i].SetActive(i == UIChangeTab.nowTab);
            }

            for (int i = 0; i < tutorialAnchorTop.Count; i++)
            {
                tutorialAnchorTop[i].SetActive(i == UIChangeTab.nowTab);
            }
        }
    }

    public void EndTutorial()
    {
        isNotFirst = true;
        tutorialParent.SetActive(!isNotFirst);

        foreach(GameObject obj in tutorialObject)
        {
            obj.SetActive(!isNotFirst);
        }
        foreach (GameObject obj in tutorialAnchorTop)
        {
            obj.SetActive(!isNotFirst);
        }

        SaveLoadDataManager.userData.isTutoring = false;
        SaveLoadDataManager.isTutorial();
    }

    public void GoRescue()
    {
        // The cursor shows only on the first call; the saved 1 hides it on later calls, across
        // sessions.
        rescueCursor.SetActive(isFirstRescue == 0);
        isFirstRescue = 1;
        PlayerPrefs.SetInt("firstRescue", isFirstRescue);
        PlayerPrefs.Save();
    }
}
