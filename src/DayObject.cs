/*
 * Shows and pays out one day's rewards on the attendance board, and keeps whether the day is
 * cleared in PlayerPrefs. SprOn draws the reward icons and counts, and GetReward credits each
 * reward and then calls Clear(true). Clear and Reload write the flag that ClearCheck reads back.
 * The flag's key is the GameObject's name plus "ClearSave", so two days with the same name share
 * one saved state.
 */
using UnityEngine;

public class DayObject : MonoBehaviour
{
    public bool isLastday;
    /// <summary>
    /// rewardSpr, rewardType, itemType, rewardCount and rewardCountText are parallel arrays indexed
    /// together; SprOn and GetReward loop over rewardSpr.Length, so the others must be at least
    /// that long.
    /// </summary>
    public GameObject[] rewardSpr;

    public RewardType[] rewardType;
    public ItemType[] itemType;
    public int[] rewardCount;

    public UILabel[] rewardCountText;

    public bool isClear;

    // Use this for initialization
    void Start ()
    {
        ClearCheck();

        SprOn();
    }

    public void SprOn()
    {
        for (int i = 0; i < rewardSpr.Length; i++)
        {
            if (rewardType[i] == RewardType.Item)
            {
                // The child shown is the one whose index equals the ItemType value, so the icon
                // children must follow the enum order.
                rewardSpr[i].transform.GetChild((int)itemType[i]).gameObject.SetActive(true);
            }
            else if (rewardType[i] == RewardType.Dollar)
            {
                rewardSpr[i].transform.GetChild(20).gameObject.SetActive(true);
            }
            else if (rewardType[i] == RewardType.GoldBar)
            {
                rewardSpr[i].transform.GetChild(21).gameObject.SetActive(true);
            }

            rewardCountText[i].text = rewardCount[i].ToString();
        }

        if (isClear)
        {
            GetComponent<BoxCollider>().enabled = false;
            rewardSpr[0].transform.GetChild(22).gameObject.SetActive(true);
        }

    }

    public void GetReward()
    {
        for (int i = 0; i < rewardSpr.Length; i++)
        {
            if (rewardType[i] == RewardType.Item)
            {
                // Item rewards are added to the inventory count, currency rewards to the player's
                // data (refreshing the player UI); either is saved immediately.
                Singleton<InventoryManager>.GetInstance.GetItemByType(itemType[i]).count += rewardCount[i];
                Singleton<InventoryManager>.GetInstance.SaveItemData();
            }
            else if (rewardType[i] == RewardType.Dollar)
            {
                SaveLoadDataManager.AddGold(rewardCount[i]);
                Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();
                Singleton<PlayerDataUIManager>.GetInstance.UpdatePlayerDataUI();
            }
            else if (rewardType[i] == RewardType.GoldBar)
            {
                SaveLoadDataManager.AddJewel(rewardCount[i]);
                Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();
                Singleton<PlayerDataUIManager>.GetInstance.UpdatePlayerDataUI();
            }        
        }

        Clear(true);
    }

    public void Clear(bool clear)
    {
        int IsClear;
        if(clear)
        {
            isClear = true;
            IsClear = 1;
            // Clearing a day stamps the time on the TimerManager of the object named
            // "15Attendance", which must exist in the scene.
            GameObject.Find("15Attendance").GetComponent<TimerManager>().TimeSetNow();
            GetComponent<BoxCollider>().enabled = false;

            transform.GetChild(3).GetComponent<UISprite>().color = Color.gray;

            SprOn();
        }
        else
        {
            isClear = false;
            IsClear = 0;
            GetComponent<BoxCollider>().enabled = true;

            transform.GetChild(3).GetComponent<UISprite>().color = new Color(1f, 0.77f, 0.2f, 1f);
        }

        // Stored as 1 or 0; ClearCheck treats any value other than 1 as not cleared, including a
        // missing key, which reads as 0.
        PlayerPrefs.SetInt(this.name + "ClearSave", IsClear);
        PlayerPrefs.Save();
    }

    public void ClearCheck()
    {
        if (PlayerPrefs.GetInt(this.name + "ClearSave") == 1)
            isClear = true;
        else
            isClear = false;
    }

    /// <summary>
    /// Unlike Clear(false), this leaves the collider and the sprite color untouched.
    /// </summary>
    public void Reload()
    {
        isClear = false;
        PlayerPrefs.SetInt(this.name + "ClearSave", 0);
        PlayerPrefs.Save();
    }
}

public enum RewardType
{
    Item = 0,
    Dollar,
    GoldBar,
}
