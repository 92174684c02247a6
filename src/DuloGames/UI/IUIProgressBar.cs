/*
 * Exposes a read-write fill amount that any progress bar type must implement.
 */
using UnityEngine;

namespace DuloGames.UI{
	public interface IUIProgressBar {
		float fillAmount{ get; set; }
	}
}
