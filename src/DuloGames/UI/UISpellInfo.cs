/*
 * Declares contracts for slots that hold spell info, one of which also exposes and sets a cooldown
 * component, plus slot group and spell flag enums.
 */
using UnityEngine;
using DuloGames.UI;

namespace DuloGames.UI {
	/// <summary>
	/// I slot has cooldown.
	/// </summary>
	public interface IUISlotHasCooldown {
		UISpellInfo GetSpellInfo();
		UISlotCooldown cooldownComponent{ get; }
		void SetCooldownComponent( UISlotCooldown cooldown );
	}
	
	public interface IUISpellSlot {
		UISpellInfo GetSpellInfo();
		bool Assign(UISpellInfo spellInfo);
		void Unassign();
	}
	
	[System.Serializable]
	public enum UISpellSlot_Group {
		None = 0,
		Main_1 = 1,
		Main_2 = 2,
		Main_3 = 3,
		Main_4 = 4,
		Main_5 = 5,
		Main_6 = 6,
		Extra = 7,
		SpellBook = 8,
	}
	
	/// <summary>
	/// The values are distinct bits, so flags combine; for example Passive | InstantCast is 3.
	/// </summary>
	[System.Flags]
	public enum UISpellInfo_Flags
	{
		Passive = 1,
        InstantCast = 2,
        PowerCostInPct = 4,
    }
}
