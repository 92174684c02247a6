/*
 * Holds one player's profile, currencies and input settings. The constructor gives a new player
 * level 1, 0 of 100 experience, no gold, jewels or medical items, gyro, flash and touch input
 * turned on, sensitivities of 0.35 and 0.25, and English. Most members are auto-properties, which
 * Unity's own serializer skips, so it would store only userName and language.
 */
using UnityEngine;

[System.Serializable]
public class UserData {
    public string userName;
	public UserData()
    {
        userName = "NoName";
        Level = 1;
        Exp = 0;
        MaxExp = 100;
        Gold = 0;
        Jewel = 0;
        Medical = 0;
        isTutorial = false;
        useGyro = true;
        useFlash = true;
        sensitive = 0.35f;
        isAutoBullet = false;
        useTouch = true;
        touchSensitive = 0.25f;
        isAutoAimTutorial = 0;
        isDurabilityTutorial = false;
        language = Language.English;
    }
    
    public int Level { get; set; }

    public float Exp { get; set; }
    public float MaxExp { get; set; }

    public int Gold { get; set; }
    public int Jewel { get; set; }
    public int Medical { get; set; }

    public bool isTutorial { get; set; }
    /// <summary>
    /// Not set in the constructor, so it starts false, as isLanguageChecked does.
    /// </summary>
    public bool isTutoring { get; set; }

    public bool useGyro { get; set; }
    public bool useFlash { get; set; }
    public bool useTouch { get; set; }
    public float touchSensitive { get; set; }
    public float sensitive { get; set; }

    public bool isLanguageChecked { get; set; }
    public Language language;

    public bool isAutoBullet { get; set; }

    public int isAutoAimTutorial { get; set; }
    public bool isDurabilityTutorial { get; set; }
}
