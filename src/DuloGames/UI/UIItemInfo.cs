/*
 * Declares an item slot contract for getting, assigning and clearing item info, plus the slot
 * groups.
 */
using UnityEngine;

namespace DuloGames.UI {
	public interface IUIItemSlot {
		UIItemInfo GetItemInfo();
		bool Assign(UIItemInfo itemInfo, UnityEngine.Object source);
		void Unassign();
	}
	
	[System.Serializable]
	public enum UIItemSlot_Group {
		None = 0,
		Inventory = 1,
    }
}
