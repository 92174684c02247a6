/*
 * Plays stage-specific voice dialogue with subtitles. SelectStageSet copies the selected stage's
 * DialogueSets into dialogueSetList. PlayDialogue, run as a coroutine, looks a set up by its
 * DialogueCode and plays its lines one after another. currentDialogue and its isPlaying flag are
 * shared between runs, so starting a new set or sending DialogueStop ends the earlier run at its
 * next wait.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class DialogueStageSet
{
    public DialogueSet[] dialogueSetList;
}
[Serializable]
public class DialogueSet
{
    public DialogueCode dialogueCode;
    public bool isPlaying;
    public Dialogue[] dialogueList;
}

public class DialogueManager : Singleton<DialogueManager>
{
    public int selectStageNum;

    public AudioSource dialogueAudio;
    public List<DialogueStageSet> dialogueStageSetList;
    public List<DialogueSet> dialogueSetList;
    public DialogueSet currentDialogue;
    public float clipLength;

    /// <summary>
    /// Appends without clearing, so calling it again adds the sets a second time; Find still
    /// returns the first match.
    /// </summary>
    public void SelectStageSet()
    {
        selectStageNum = SaveLoadDataManager.SelectStageNumber;
        // The chosen stage's sets are the ones PlayDialogue searches.
        dialogueSetList.AddRange(dialogueStageSetList[selectStageNum].dialogueSetList);
    }

    public IEnumerator PlayDialogue(DialogueCode code)
    {
        // If a previous set is still playing, its last clip is stopped before anything else
        // happens.
        if(currentDialogue != null)
        {
            if(currentDialogue.isPlaying == true)
            {
                if(dialogueAudio != null)
                dialogueAudio.Stop();
            }
        }

        if (code == DialogueCode.DialogueStop)
        {
            // A stop before any set has played has nothing to stop.
            if (currentDialogue != null)
                currentDialogue.isPlaying = false;
            yield break;
        }
            

        // tempSet keeps the set this run started with; the check after each delay compares against
        // it to notice that a newer run has taken over.
        DialogueSet tempSet = dialogueSetList.Find(x => x.dialogueCode == code);

        currentDialogue = dialogueSetList.Find(x => x.dialogueCode == code);
        currentDialogue.isPlaying = true;

        DialogueLengthCal();

        for (int i = 0; i < currentDialogue.dialogueList.Length; i++)
        {
            yield return new WaitForSeconds(currentDialogue.dialogueList[i].delay);

            if (currentDialogue != tempSet || currentDialogue.isPlaying == false)
            {
                break;
            }

            float tempClipLength = currentDialogue.dialogueList[i].dialogueAudio.length;
            // PlaySound returns the AudioSource that plays the clip, and it is kept so that a
            // later call can stop it.
            dialogueAudio = NGUITools.PlaySound(currentDialogue.dialogueList[i].dialogueAudio);

            // Subtitles typed with a literal backslash-n get real line breaks.
            string subtitle = currentDialogue.dialogueList[i].subtitle.Replace("\\n", "\n");
            

            Singleton<UIManager>.GetInstance.SystemMessage(subtitle);
           
            yield return new WaitForSeconds(tempClipLength);

            currentDialogue.dialogueList[i].isEnd = true;
            
        }

        currentDialogue.isPlaying = false;
    }

    /// <summary>
    /// Sums the clip lengths of every line and ignores the delays; clips of 2.5 s and 1.5 s give a
    /// clipLength of 4.
    /// </summary>
    private void DialogueLengthCal()
    {
        clipLength = 0f;
        for (int i = 0; i < currentDialogue.dialogueList.Length; i++)
        {
            clipLength += currentDialogue.dialogueList[i].dialogueAudio.length;
        }
    }
}

/// <summary>
/// The key of a DialogueSet. DialogueStop stops the set that is playing.
/// </summary>
public enum DialogueCode
{
    DialogueStop = 0,
}

/// <summary>
/// One line of a dialogue set: waits delay seconds, then plays dialogueAudio with its subtitle.
/// </summary>
[Serializable]
public class Dialogue
{
    public float delay;
    public AudioClip dialogueAudio;
    public string subtitle;
    public bool isEnd;
}
