using UnityEngine;

public class StageDialogueManager : MonoBehaviour {

	public bool isPlayStart;

	// Use this for initialization
	void Awake () {
		// Done in Awake so the stage number is set before any Start runs.
		Singleton<DialogueManager>.GetInstance.selectStageNum = SaveLoadDataManager.SelectStageNumber;
	}

	void Start(){
		if(isPlayStart){
		}

	}
}
