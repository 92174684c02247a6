using UnityEngine;

public class StageDialogueManager : MonoBehaviour {

	public bool isPlayStart;

	// Use this for initialization
	void Awake () {
		// Done in Awake so the stage number is set before any Start runs.
		Singleton<DialogueManager>.GetInstance.selectStageNum = SaveLoadDataManager.SelectStageNumber;
	}

	void Start(){
		DialogueManager dialogue = Singleton<DialogueManager>.GetInstance;
		dialogue.SelectStageSet();
		// A stage that opens with a dialogue plays its first set.
		if(isPlayStart){
			dialogue.StartCoroutine(dialogue.PlayDialogue(dialogue.dialogueSetList[0].dialogueCode));
		}

	}
}
