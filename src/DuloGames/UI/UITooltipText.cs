/*
 * Enums for overriding tooltip text alignment and for choosing the text effect, shadow or outline.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DuloGames.UI {
	[System.Serializable]
	public enum OverrideTextAlignment {
		No = 0,
		Left = 1,
		Center = 2,
		Right = 3,
	}
	
	[System.Serializable]
	public enum UITooltipTextEffectType {
		Shadow = 0,
		Outline = 1,
    }
}
