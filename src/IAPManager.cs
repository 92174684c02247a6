using UnityEngine;

/// <summary>
/// Real-money purchases through the store's billing service. An entry is granted only when the
/// store answers that it was paid.
/// </summary>
public class IAPManager : Singleton<IAPManager>
{
    /// <summary>
    /// Buys the jewel bundle of a cash-priced entry; the product is named after the bundle size,
    /// e.g. "jewel_500".
    /// </summary>
    public void BuyConsumable(StoreItemInfo storeItemInfo)
    {
        StoreBilling.Purchase("jewel_" + storeItemInfo.goodsAmount, delegate (bool paid)
        {
            if (!paid)
            {
                Debug.Log("Purchase not paid");
                return;
            }

            storeItemInfo.CheckClear(storeItemInfo.goodsAmount);
            SaveLoadDataManager.GetInstance.SaveGameData();
            PlayerDataUIManager.GetInstance.UpdatePlayerDataUI();
        });
    }
}
