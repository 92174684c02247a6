using UnityEngine;

/// <summary>
/// The language that this language toggle stands for.
/// </summary>
public class LanguageSelect : MonoBehaviour
{
    public Language myLanguage;
}
