/*
 * Switches the select screen to its lobby view. ToLobby hides every object in UIS, shows every
 * object in UIL, sets the title to LOBBY and turns off the select manager's blur.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoToLobby : MonoBehaviour {
    public List<GameObject> UIS; // On = True, Off = False
    public List<GameObject> UIL; // On = True, Off = False
    public UILabel Title;
			public SelectSceneManager SelectSceneManager;
    
    private void Start()
    {
				// Needs a scene object named exactly SelectSceneManager before ToLobby runs.
				SelectSceneManager = GameObject.Find("SelectSceneManager").GetComponent<SelectSceneManager>();
    }

    public void ToLobby()
    {
        foreach (GameObject i in this.UIS)
        {
            if (i.activeSelf)
            {
                i.SetActive(false);
            }
        }

        foreach (GameObject ui in this.UIL)
        {
            if (!ui.activeSelf)
            {
                ui.SetActive(true);
            }
        }

        Title.text = "LOBBY";
		SelectSceneManager.BlurOff();
    }
}
