/*
 * Fills the store's equipment and jewel grids with one goods prefab per database entry at start,
 * and shows one store panel chosen by storeTapType. The tab buttons set the type and refresh the
 * panels. Cancel, reached from SelectUIManager's Escape handling, hides the setting window, resets
 * SelectUIManager's selectType to None and retitles the screen.
 */
using UnityEngine;

public enum StoreTapType
{
    Equipment,
    Cash,
    None
}

public class StoreManager : Singleton<StoreManager>
{
    [Header("[ GoodsDataBase ]")]
    public GoodsDataBase goodsDataBase;

    [Header("[ StoreGoodsPrefab ]")]
    public GameObject goodsPrefab;

    [Header("[ StoreGoodsGrid ]")]
    public UIGrid equipmentGrid;
    public UIGrid jewelGrid;


    [Header("[ StoreTapType ]")]
    public StoreTapType storeTapType;

    [Header("[ 3Panel_StoreScroll ]")]
    public GameObject[] goodsbyType;

    /// <summary>
    /// Only Equipment and Jewel goods get an instance, and this code places each prefab under its
    /// grid without setting any goods data. Both grids reposition once, after all instances exist.
    /// </summary>
    private void Start()
    {
        for (int i = 0; i < goodsDataBase.goodsData.Length; i++)
        {
            switch (goodsDataBase.goodsData[i].goodsType)
            {
                case GoodsType.Equipment:
                    Instantiate(goodsPrefab, equipmentGrid.transform);
                    break;

                case GoodsType.Jewel:
                    Instantiate(goodsPrefab, jewelGrid.transform);
                    break;
            }
        }
        equipmentGrid.Reposition();
        jewelGrid.Reposition();
    }

    //상품별 함수
    public void BuyGoodsButton()
    {
    }

    //조건별 구매 가능 여부
    public void JudgementGoods()
    {
    }

    //필요한 UI 활성화
    public void GoodsByType()
    {
        // The panel index matches the StoreTapType order: 0 for Equipment, 1 for Cash, 2 for None.
        // Every other panel is turned off.
        for (int i = 0; i < goodsbyType.Length; i++)
        {
            if (i == (int)storeTapType)
            {
                NGUITools.SetActive(goodsbyType[i], true);
            }
            else NGUITools.SetActive(goodsbyType[i], false);
        }
    }

    public void EquipGoods()
    {
        storeTapType = StoreTapType.Equipment;
        GoodsByType();
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
    }

    public void CashGoods()
    {
        storeTapType = StoreTapType.Cash;
        GoodsByType();
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
    }

    public void Cancel()
    {
        NGUITools.SetActive(Singleton<SelectUIManager>.GetInstance.settingWindow, false);
        Singleton<SelectUIManager>.GetInstance.selectType = SelectType.None;

        Singleton<SelectUIManager>.GetInstance.TitleLable.text = "MAP";

        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
    }
}
