/*
 * Plays voiced, localized dialogue lines looked up by code: each PlayScript call runs a coroutine
 * that waits the line's delay, plays its audio and text, holds for its duration, then starts the
 * chained line or the next queued one. currentScript is shared by all running coroutines, so a
 * newer line makes older ones quit after their waits. While audio plays, an important line keeps
 * the stage: ordinary lines only sound, important queueable lines wait in accrueList, other
 * important lines clear the queue and take over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Script
{
    public string scriptCode;
    public ScriptsImageType imageType;
    public bool isIllust;

    // [ Play ]
    [Header("[ Play ]")]
    public bool playOneShot;

    /// <summary>
    /// Auto-property, cleared in Awake and set as soon as playback is accepted.
    /// </summary>
    public bool isPlayed { get; set; }
    public bool isImportant;
    public bool isAccrue;

    // [ Timing ]
    [Header("[ Timing ]")]
    public float delay;

    public float duration;
    public bool isStart;
    public bool isEnd;

    // [ Script ]
    [Header("[ Script ]")]
    public AudioClip scriptSound;

    public bool useScriptString;
    public string[] scriptStrings;

    // [ Continous Script ]
    [Header("[ Continous Script ]")]
    public bool haveNext;

    public string nextScriptCode;

    // [ Active Wave ]
    [Header("[ Active Wave ]")]
    public bool nextActiveWave;

    public int waveNum;
    public bool isPossibleMove;
}

public class ScriptManager : Singleton<ScriptManager>
{
    /// <summary>
    /// Static, so every instance shares it; its int value indexes Script.scriptStrings.
    /// </summary>
    public static Language language = Language.English;

    public List<Script> scriptList;
    public List<Script> accrueList;
    public Script currentScript;
    public bool isScriptPlaying;

    public AudioSource scriptSource;
    public UILabel lbScript;

    public GameObject ScriptsBackGround;
    public UISprite[] ScriptsImage;

    private int monsterRepeatCount;
    
    private void Awake()
    {
        for (int i = 0; i < scriptList.Count; i++)
        {
            scriptList[i].isPlayed = false;
        }
        
        language = SaveLoadDataManager.GetLang();
        GameManager.GetInstance.monsterKillCallback = CheckPlayerSwear;
    }

    private void CheckPlayerSwear()
    {
        monsterRepeatCount++;

        // The counter reaches 16 on the sixteenth kill, so the swear line plays on every sixteenth
        // kill and counting restarts from zero.
        if (monsterRepeatCount > 15)
        {
            monsterRepeatCount = 0;
            PlayScript("Swear_GodDamnIt");
        }
    }

    public void PlayScript(string scriptCode)
    {
        StartCoroutine(PlayScriptCoroutine(scriptCode));
    }

    public void PlayNullScript()
    {
        StartCoroutine(PlayNullScriptsForImage());
    }

    /// <summary>
    /// Marks a line as playing for five seconds without any sound or text.
    /// </summary>
    IEnumerator PlayNullScriptsForImage()
    {
        isScriptPlaying = true;
        yield return new WaitForSeconds(5f);
        isScriptPlaying = false;
    }

    IEnumerator PlayScriptCoroutine(string scriptCode)
    {
        for (int i = 0; i < ScriptsImage.Length; i++)
        {
            ScriptsImage[i].enabled = false;
        }

        Script playScript = scriptList.Find(x => x.scriptCode == scriptCode);

        //배경화면 비활성화
        //3.0f == wave delay Time
        if (playScript != null && playScript.delay >= 3.0f)
        {
            NGUITools.SetActive(ScriptsBackGround, false);
        }

        if (playScript == null || PlayerManager.GetInstance.isOver)
        {
            if (playScript == null)
            {
                yield break;
            }
        }

        // isPlayed is set before the delay, so a one-shot line called twice during its delay still
        // plays once.
        if (playScript.playOneShot && playScript.isPlayed)
        {
            yield break;
        }

        isScriptPlaying = true;

        playScript.isStart = true;

        if (scriptSource.isPlaying)
        {
            // The new line only sounds through NGUITools after its delay; it never becomes
            // currentScript or shows text.
            if (currentScript.isImportant && !playScript.isImportant)
            {
                if (playScript.scriptSound)
                {
                    yield return new WaitForSeconds(playScript.delay);
                    NGUITools.PlaySound(playScript.scriptSound);
                }
                
                yield break;
            }
            else if (currentScript.isImportant && playScript.isImportant && playScript.isAccrue)
            {
                // Queued lines are replayed first-in first-out when a line ends with no chained
                // next line.
                accrueList.Add(playScript);
                yield break;
            }
            else if (currentScript.isImportant && playScript.isImportant && !playScript.isAccrue)
            {
                accrueList.Clear();
            }
        }

        lbScript.text = string.Empty;

        // Taking over here makes any earlier coroutine see playScript != currentScript after its
        // wait and exit without touching the UI.
        currentScript = playScript;
        playScript.isPlayed = true;

        if (currentScript == null)
        {
        }
        else
        {
            yield return new WaitForSeconds(playScript.delay);

            if (playScript != currentScript)
            {
                yield break;
            }

            if (playScript.scriptSound)
            {
                scriptSource.clip = playScript.scriptSound;
                scriptSource.Play();
            }

            if (playScript.useScriptString)
            {
                // scriptStrings needs an entry for each language index, English 0 to Chinese 3; an
                // empty entry shows no text.
                if (!string.IsNullOrEmpty(playScript.scriptStrings[(int) language]))
                {
                    NGUITools.SetActive(ScriptsBackGround, true);
                    ScriptsImage[(int) playScript.imageType].enabled = true;
                    // Turns a literal backslash-n in the data into a line break.
                    lbScript.text = playScript.scriptStrings[(int) language].Replace("\\n", "\n");
                }
            }
            else
            {
                lbScript.text = string.Empty;
                NGUITools.SetActive(ScriptsBackGround, false);
                ScriptsImage[(int) playScript.imageType].enabled = false;
            }
        }

        // Duration counts after the delay, so delay 1 and duration 4 clear the line about five
        // seconds after the call.
        yield return new WaitForSeconds(playScript.duration);

        playScript.isEnd = true;

        if (playScript != currentScript)
        {
            yield break;
        }

        scriptSource.Stop();
        lbScript.text = string.Empty;

        // && binds before ||, so the background stays up only on stage 1 or 6 when a chained line
        // follows.
        if (SaveLoadDataManager.CurrentStageNumber != 1 && SaveLoadDataManager.CurrentStageNumber != 6 ||
            !currentScript.haveNext)
            NGUITools.SetActive(ScriptsBackGround, false);
        ScriptsImage[(int) playScript.imageType].enabled = false;

        if (currentScript.haveNext)
        {
            StartCoroutine(PlayScriptCoroutine(currentScript.nextScriptCode));
        }
        else
        {
            isScriptPlaying = false;

            
            if (SaveLoadDataManager.SelectStageNumber == 2)
                StartCoroutine(UIManager.GetInstance.Stage2Tutorial());
            
            // Audio was stopped above, so the queued line skips the precedence checks and takes
            // over directly.
            if (accrueList.Count > 0)
            {
                PlayScript(accrueList[0].scriptCode);
                accrueList.RemoveAt(0);
            }
            else
            {
                accrueList.Clear();
            }
        }
    }

    /// <summary>
    /// Needs a currentScript; the running coroutine keeps going and, after its waits, may still
    /// show text and start any chained line.
    /// </summary>
    public void StopScript()
    {
        isScriptPlaying = false;
        currentScript.isPlayed = true;
        currentScript.isEnd = true;
        scriptSource.Stop();
        WaveManager.GetInstance.isScrolling = false;
        NGUITools.SetActive(ScriptsBackGround, false);
        for (int i = 0; i < ScriptsImage.Length; i++)
        {
            ScriptsImage[i].enabled = false;
        }
    }
}

/// <summary>
/// The picture shown with a line; (int)imageType indexes ScriptManager.ScriptsImage. No picture
/// is named in the code.
/// </summary>
public enum ScriptsImageType
{
}
