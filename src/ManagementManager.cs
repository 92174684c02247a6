/*
 * Keeps a limited number of persistent manager objects across scene loads. Awake numbers each
 * instance from a shared static counter. After a load, instances numbered below managerIndex stay
 * and later ones are destroyed. When the last-numbered instance is among those removed, it rewinds
 * the counters to managerIndex, so new copies reuse the freed numbers.
 */
using UnityEngine;

public class ManagementManager : MonoBehaviour
{
	static int statIndex = 0;
	public int index;
	public static int managerStaticIndex = 0;
	public int managerIndex;
	public bool isSoundManager = false;
	public bool isSaveManager = false;

    private void OnEnable()
    {
        if (isSaveManager && GameObject.Find("SaveLoadDataManager") != null)
        {
            gameObject.SetActive(false);
        }
        if (isSoundManager && GameObject.Find("SoundManager") != null)
        {
            gameObject.SetActive(false);
        }
    }

    void Awake()
	{
		index = statIndex;
		statIndex++;
		managerStaticIndex++;
	}

	void OnLevelWasLoaded (int level)
	{
		for (int i = 0; i < managerStaticIndex; i++)
		{
			if (i < managerIndex)
			{
				if (index == i)
				{
					return;
				}
			}
		}

		// Only i == index can match, so the loop stops there; a copy below its managerIndex that
		// the loop above missed stays.
		for (int i = 0; i <= index; i++)
		{
			if (i > managerIndex - 1 && index == i)
			{
				Destroy (this.gameObject);
				break;
			}
		}

		// Example: managerIndex 2 with indices 0, 1 and 2 gives managerStaticIndex 3; index 2 is
		// destroyed and, being last, sets both counters back to 2.
		if (index == managerStaticIndex - 1)
		{
			statIndex = managerIndex;
			managerStaticIndex = managerIndex;
		}
	}
}
