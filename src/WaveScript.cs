/*
 * Declares the dialogue languages, Total being their count, and per-wave script codes.
 */
using UnityEngine;

public enum Language
{
    English,
    Korea,
    Japanese,
    Chinese,
    Total
}

public class WaveScript : MonoBehaviour
{
    public string waveStartScript;
    public string waveEndScript;
    public int waveNum;
    public bool isPossibleMove;
}
