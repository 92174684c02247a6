/*
 * Drives the lobby's menu UI. After save data has loaded, it unlocks buttons, wires the store
 * handlers and starts the lobby music. Each button handler then calls SelectView to show one
 * window (stage, equipment, setting, mission or collection) and sets the title label. The stage
 * window reads and changes the selected stage through SaveLoadDataManager, and entering a stage
 * saves the game and loads the next scene asynchronously behind a loading window. Store purchases
 * go through IsPossiblePayGold and IsPossiblePayJewel, which check and spend currency in one call.
 * Escape is routed by selectType, which StoreManager.Cancel also writes.
 */
using mEXAM;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lobby 씬의 UI

/// </summary>
public class SelectUIManager : Singleton<SelectUIManager>
{
    /// <summary>
    /// Set once Start has seen the save data loaded. Until then SelectView ignores every call, so
    /// buttons pressed early open no window.
    /// </summary>
    private bool isLoaded = false;
    public UILabel TitleLable;

    private float p;

    [Header("[ View Select ]")]
    public SelectType selectType;

    public GameObject goToLobbyButton;
    /// <summary>
    /// Hidden on every SelectView call, including the return to None; nothing here shows it again.
    /// </summary>
    public GameObject turnOffWhenExitLobby;

    /// <summary>
    /// Sprite123Control keeps at most one of these active.
    /// </summary>
    public GameObject[] redSprite;

    private SelectSceneManager selectSceneManager;

    [Header("[ Stage ]")]
    public GameObject stageInfoWindow;        //Stage Window

    public UILabel stageName;                 //Stage 이름
    public UILabel stageExplanation;          //Stage 설명
    public UITexture stageInfoSpr;            //Stage 스프라이트


    /// <summary>
    /// Each of these four arrays is indexed 0 to 2, one entry per clear condition, and
    /// ShowStageInformation colors them.
    /// </summary>
    public UISprite[] clearCountList;

    public UISprite[] clearSlotList;

    public UISprite[] clearCountList2;

    public UISprite[] clearSlotList2;

    public UISprite[] Map_Clear;

    public UILabel[] questLabelList;          //Quset 내용


    public GameObject btnBeforeStageObj;
    public GameObject btnNextStageObj;



    public GameObject panelStageClearReward;
    public GameObject panelStageClearReward_gold;
    /// <summary>
    /// Index 0 shows the first-clear jewel reward and index 1 the gold reward.
    /// </summary>
    public UILabel[] stageClearReward2222;

    public Color questCompleteColor;             //퀘스트 완료 컬러
    public Color questFailedColor;               //퀘스트 미완료 컬러
    /// <summary>
    /// Used only for clearCountList when a condition is unmet; slots and quest labels use
    /// questFailedColor instead.
    /// </summary>
    public Color questFailedColor_clearCountList;//퀘스트 미완료 컬러

    public GameObject[] stagebtns;


    AsyncOperation loadSceneAsync;

    [Header("[ Equipment ]")]
    public GameObject equipmentWindow;            //Equip 윈도우
    public GameObject sprEquipmentButtonLock;
    public GameObject[] equipmentTabs;            //탭 3개(weapon, gear, medicine)
    public UIToggle[] equipmentToggles;           //Tab Toggle 3개
    /// <summary>
    /// Index of the visible tab. If no toggle reports on, it keeps its last value.
    /// </summary>
    public int equipmentToggleIndex;

    public UILabel lbStoreMedicines;              //Store 약병수
    public UILabel lbStoreCurrentArmor;           //Store 현재 방지복
    public UILabel lbStoreMaxArmor;               //Store Max 방지복
    public UILabel lbStoreMaxArmorPrice;          //Store 방지복 최대 충전 가격
    public UILabel lbStoreAddArmorPrice;          //Store 방지복 1% 충전 가격
    public UILabel lbStoreMedicine10Price;        //Store purchase 10 medicine 가격
    public UILabel lbStoreMedicine50Price;        //Store purchase 50 medicine 가격

    public UIButton btnMaxArmor;                  //Max 충전 버튼
    public UIButton btnAddArmor;                  //Add 1만큼 충전
    public UIButton btnAddMedicine10;             //Add 10만큼 충전
    public UIButton btnAddMedicine50;             //Add 50만큼 충전

    public UIScrollView scroll_Equipment;

    
    public UISprite Spr_Weapon;                   //무기 잠금


    [Header("[ Setting ]")]
    public GameObject settingWindow;        //Setting 창

    [Header("[ Payment ]")]
    public GameObject notEnoughGoldWindow;
    public GameObject notEnoughJewelWindow;
    public GameObject buyWindow;

    [Header("[ Loading ]")]
    public TipsTextArray tipsTextArray;
    public GameObject tips;
    public UILabel tipsLabel;
    public GameObject StartBtn;
    public GameObject CancelBtn;
    public GameObject Stage2TutoTexture;
    public UISlider loadingSliderUi;
    public UISprite loadingBar;
    public GameObject loadingWindow;
    /// <summary>
    /// Starts at 0; StageEnterDelay fills it from the scene load's progress.
    /// </summary>
    private float loadingvalue;


    [Header("[ Mission ]")]
    public GameObject missionWindows;

    [Header("[ Collection ]")]
    public GameObject collectionWindows;



    /// <summary>
    /// Runs as a coroutine that checks the save data flag once per frame, because the init calls
    /// below read stage open states, armor and medicine from that data.
    /// </summary>
    private IEnumerator Start()
    {
        while (!(SaveLoadDataManager.GetInstance.isLoad))
        {
            yield return null;
        }

        // Set only after the wait, so windows can open only once stage and store data exist.
        isLoaded = true;

        InitEquipmentLock();
        InitEquipmentToggle();
        InitStageBtn();

        // Also called on stage entry, so it runs each time this scene starts and again before a
        // stage begins.
        DontDestroySingleton<ResetItemManager>.GetInstance.SaveBaseData();

        // The music restarts only when another clip is loaded, so entering the lobby while its
        // clip already plays does not restart the track from the beginning.
        if (DontDestroySingleton<SoundManager>.GetInstance.BGMAudio.clip != DontDestroySingleton<SoundManager>.GetInstance.mainBGM_Sleep)
        {
            DontDestroySingleton<SoundManager>.GetInstance.PlayBGM(BGMType.Sleep);
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is ignored entirely while the tutorial runs.
            if (SaveLoadDataManager.GetisTutoring())
            {
                return;
            }

            ShowEscape();
        }
    }

    /// <summary>
    /// Makes the window for select active and the other four inactive; None hides all five.
    /// </summary>
    private void SelectView(SelectType select)
    {
        if (isLoaded == false) return;

        // An object named SelectSceneManager carrying that component must exist in the scene. It
        // is looked up on first use and then cached.
        if (selectSceneManager == null)
            selectSceneManager = GameObject.Find("SelectSceneManager").GetComponent<SelectSceneManager>();

        if (turnOffWhenExitLobby != null)
            turnOffWhenExitLobby.SetActive(false);

        selectType = select;

        NGUITools.SetActive(stageInfoWindow, (selectType == SelectType.Stage));
        NGUITools.SetActive(equipmentWindow, (selectType == SelectType.Equipment));
        NGUITools.SetActive(settingWindow, (selectType == SelectType.Setting));
        NGUITools.SetActive(missionWindows, (selectType == SelectType.Mission));
        NGUITools.SetActive(collectionWindows, (selectType == SelectType.Collection));


        // None returns to the lobby view, which is not blurred.
        if (selectType == SelectType.None)
            selectSceneManager.BlurOff();
        else
            selectSceneManager.BlurOn();
    }



    #region Cancel

    //메인 화면으로 돌아가 UI 정리
    public void Button_Cancel()
    {
        SelectView(SelectType.None);
        TitleLable.text = "LOBBY";

        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
    }

    /// <summary>
    /// Activates redSprite[num] and deactivates the rest. With three sprites, num 1 leaves only the
    /// second on, and a num outside 0 to Length-1 turns all of them off.
    /// </summary>
    public void Sprite123Control(int num)
    {
        for(int i =0;i< redSprite.Length; i++)
        {
            redSprite[i].SetActive(num == i);
        }
    }

    #endregion


    #region Stage



    /// <summary>
    /// Stage 불러오기
    /// </summary>
    private void InitStageBtn()
    {
        // stagebtns[i] opens stage i + 1; only an opened stage can be chosen on the map.
        for (int i = 0; i < stagebtns.Length; i++)
        {
            NGUITools.SetActive(stagebtns[i], SaveLoadDataManager.GetStageInformation(i + 1).isOpend);
        }
    }

    /// <summary>
    /// Stage 버튼
    /// </summary>
    /// <param name="stgNum">Stage Number</param>
    public void Button_Stage(int stgNum)
    {
        SelectView(SelectType.Stage);
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalWindow);
        ShowStageInformation(stgNum);
        TitleLable.text = "PLACE INFO";

    }
    //해당 Stage 정보로 자료 업데이트
    private void ShowStageInformation(int stgNum)
    {
        // SetStage must run first, because SelectStageSetting, CurrentStageInformation and the
        // SelectStageNumber read by ShowStageNavi all follow the stage set here.
        SaveLoadDataManager.SetStage(stgNum);
        StageDatas httc = SaveLoadDataManager.SelectStageSetting;

        stageName.text = httc.stageName;

        if (stageExplanation != null)
        {
            stageExplanation.text = httc.stageExplanation;
        }
        else
        {
            print("stageExplanation is Null");

        }

        StageInformation info = SaveLoadDataManager.CurrentStageInformation;

        // The reward panel shows only while the stage is not fully cleared; the reward amounts are
        // written either way.
        NGUITools.SetActive(panelStageClearReward, !info.isCompletedClear);
        stageClearReward2222[0].text = "" + httc.completeRewardJewelAmount;
        stageClearReward2222[1].text = "" + httc.completeRewardGoldAmount;

        // Each condition colors its count sprite, its slot and its quest label. Met conditions all
        // use questCompleteColor, while unmet count sprites get their own color, separate from
        // slots and labels.
        clearCountList[0].color = (info.clearCondition1 ? questCompleteColor : questFailedColor_clearCountList);
        clearCountList[1].color = (info.clearCondition2 ? questCompleteColor : questFailedColor_clearCountList);
        clearCountList[2].color = (info.clearCondition3 ? questCompleteColor : questFailedColor_clearCountList);

        clearSlotList[0].color = questLabelList[0].color = (info.clearCondition1 ? questCompleteColor : questFailedColor);
        clearSlotList[1].color = questLabelList[1].color = (info.clearCondition2 ? questCompleteColor : questFailedColor);
        clearSlotList[2].color = questLabelList[2].color = (info.clearCondition3 ? questCompleteColor : questFailedColor);
        Debug.Log(info.clearCondition1);
        
        // Each quest label reads stageCondition at the same index, so a non-empty condition list
        // needs at least as many entries as questLabelList. An empty list leaves the labels'
        // previous text.
        if (httc.stageCondition.Count > 0)
        {
            for (int i = 0; i < questLabelList.Length; i++)
            {
                questLabelList[i].text = SaveLoadDataManager.QuestContent(httc.stageCondition[i]);
            }
        }

        ShowStageNavi();
    }

    //좌우 Stage 버튼 활성 갱신
    private void ShowStageNavi()
    {
        // The previous and next buttons each show only when the neighbouring stage's information
        // is non-null and marked open, so the player can step only onto opened stages.
        StageInformation beforeInfo = SaveLoadDataManager.GetStageInformation(SaveLoadDataManager.SelectStageNumber - 1);
        NGUITools.SetActive(btnBeforeStageObj, beforeInfo != null && beforeInfo.isOpend);

        StageInformation nextInfo = SaveLoadDataManager.GetStageInformation(SaveLoadDataManager.SelectStageNumber + 1);
        if (nextInfo == null)
            NGUITools.SetActive(btnNextStageObj, false);
        else
            NGUITools.SetActive(btnNextStageObj, nextInfo.isOpend);
    }

    //이전 Stage 버튼
    public void Button_BeforeStage()
    {
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalWindow);
        // Relies on ShowStageNavi having hidden this button when the previous stage is missing or
        // closed.
        ShowStageInformation(SaveLoadDataManager.SelectStageNumber - 1);
    }

    //다음 Stage 버튼
    public void Button_NextStage()
    {
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalWindow);
        ShowStageInformation(SaveLoadDataManager.SelectStageNumber + 1);
    }


    // Stage Entrance
    public void Button_StageEnter()
    {
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
        // StartCoroutine runs StageEnterDelay up to its first yield at once, so the save, the
        // start of the load and the loading window all happen before SaveBaseData below.
        StartCoroutine(StageEnterDelay());

        //유니트 리셋 추가
        DontDestroySingleton<ResetItemManager>.GetInstance.SaveBaseData();
    }

    /// <summary>
    /// Activation is held back so the new scene does not replace the lobby until the loop below has
    /// filled the bar.
    /// </summary>
    private IEnumerator StageEnterDelay()
    {
        Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();

        loadSceneAsync = SceneManager.LoadSceneAsync("_3GameScene Portrait NewUI 190201");
        loadSceneAsync.allowSceneActivation = false;

        loadingSliderUi.value = loadingvalue;
        loadingBar.fillAmount = loadingvalue;

        SetLoading();

        yield return Singleton<SaveLoadDataManager>.GetInstance.isLoad;
        yield return ObjectPoolManager.isLoaded;

        // Unity's load progress stops at 0.9 while activation is held, so the loop ends once
        // progress reaches 0.8 and scales the bar by 1/0.8. For example, progress 0.4 shows a
        // half-full bar.
        while (this.loadingvalue < 0.8f)
        {
            loadingvalue = (loadSceneAsync.progress);
            loadingSliderUi.value = loadingvalue / 0.8f;
            loadingBar.fillAmount = loadingvalue / 0.8f;
            yield return null;
        }
        // Allowing activation lets the loaded scene replace this one.
        loadSceneAsync.allowSceneActivation = true;
    }


    #endregion


    #region Equipment


    /// <summary>
    /// Equipment unlocks once stage 3 is open: the lock sprite hides and the weapon sprite shows in
    /// the same step.
    /// </summary>
    private void InitEquipmentLock()
    {
        sprEquipmentButtonLock.SetActive(!SaveLoadDataManager.GetStageInformation(3).isOpend);
        Spr_Weapon.enabled = (SaveLoadDataManager.GetStageInformation(3).isOpend);
    }

    /// <summary>
    /// Called once from Start, so each toggle gets one onChange handler; each further call would
    /// add another handler to every toggle and button.
    /// </summary>
    private void InitEquipmentToggle()
    {
        for (int i = 0; i < equipmentToggles.Length; i++)
        {
            EventDelegate.Add(equipmentToggles[i].onChange, OnEquipmentToggleChanged);
        }

        // InitStoreUI wires the buttons and the fixed prices, then UpdateStoreUI shows the current
        // medicine and armor figures.
        InitStoreUI();
        UpdateStoreUI();
    }

    //EquipButton
    public void Button_Store()
    {
        // During the tutorial the equipment list cannot be scrolled.
        if (SaveLoadDataManager.GetisTutoring())
        {
            scroll_Equipment.enabled = false;
        }

        else
        {
            scroll_Equipment.enabled = true;
        }

        SelectView(SelectType.Equipment);

        TitleLable.text = "STORE";
    }

    public void OnEquipmentToggleChanged()
    {
        // Picks the first toggle whose value is true, then shows only the tab at that index.
        for (int i = 0; i < equipmentToggles.Length; i++)
        {
            if (equipmentToggles[i].value)
            {
                equipmentToggleIndex = i;
                break;
            }
        }

        for (int i = 0; i < equipmentTabs.Length; i++)
        {
            NGUITools.SetActive(equipmentTabs[i], (i == equipmentToggleIndex));
        }

        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
    }

    //Store 현재 방지복 최대 충전
    private void AddArmor(int amount = 0)
    {
        // ArmorPecentage is a fraction where 1 means full armor; at full armor nothing is charged
        // or saved.
        if (SaveLoadDataManager.ArmorPecentage == 1) return;

        // Amount 0 means fill to 100 at 15 gold per percent. At 0.5, the missing 50 percent costs
        // 750 gold.
        if (amount == 0)
        {
            //여유된 만큼 다량 충전
            int portion = (int)(100 - SaveLoadDataManager.ArmorPecentage * 100);
            int value = portion * 15;
            if (SaveLoadDataManager.HaveEnoughGold(value))
            {
                //지갑에 충분한 경우
                if (IsPossiblePayGold(value)) SaveLoadDataManager.RechargeArmor();
            }
            else {
                //지갑에 돈이 부족한만큼 충전
                int value2 = SaveLoadDataManager.userData.Gold / 15;
                if (IsPossiblePayGold(value2 * 15))
                {
                    SaveLoadDataManager.AddArmor(value2);
                }
            }
        }
        else
        {
            //1% 충전
            amount = ((int)(SaveLoadDataManager.GetCurrentArmor()) + amount) > 100 ? (100 - (int)(SaveLoadDataManager.GetCurrentArmor())) : amount;
            if (IsPossiblePayGold(amount * 15)) SaveLoadDataManager.AddArmor(amount);
        }

        // These steps run on every path past the full-armor check, including when a payment was
        // refused. They save and refresh both the store and the player data display.
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.UpgradeButton);
        Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();
        UpdateStoreUI();
        Singleton<PlayerDataUIManager>.GetInstance.UpdatePlayerDataUI();
    }

    //Store Medicine 충전
    private void AddMedicine(int amount)
    {
        // Medicine costs 3 jewels each, so 10 cost 30 and 50 cost 150. The jewels are spent inside
        // IsPossiblePayJewel before the medicine is added.
        if (IsPossiblePayJewel(amount * 3 /* purchase medicine price */))
        {
            SaveLoadDataManager.AddMedicine(amount);
            DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.UpgradeButton);
            Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();

            UpdateStoreUI();
            Singleton<PlayerDataUIManager>.GetInstance.UpdatePlayerDataUI();
        }
    }

    /// <summary>
    /// The prices written here are fixed text and must match the rates used in AddArmor (15 gold
    /// per percent) and AddMedicine (3 jewels per unit).
    /// </summary>
    private void InitStoreUI()
    {
        EventDelegate.Add(btnMaxArmor.onClick, () => AddArmor());
        EventDelegate.Add(btnAddArmor.onClick, () => AddArmor(1));
        EventDelegate.Add(btnAddMedicine10.onClick, () => AddMedicine(10));
        EventDelegate.Add(btnAddMedicine50.onClick, () => AddMedicine(50));
        lbStoreAddArmorPrice.text = "15";
        lbStoreMedicine10Price.text = "" + 10 * 3;
        lbStoreMedicine50Price.text = "" + 50 * 3;
    }






    private void UpdateStoreUI()
    {
        lbStoreMedicines.text = "" + SaveLoadDataManager.userData.Medical;
        lbStoreCurrentArmor.text = "" + (int)SaveLoadDataManager.GetCurrentArmor();
        lbStoreMaxArmor.text = "100";
        // Uses the same formula as the full recharge in AddArmor, so at 0.5 the label shows 750.
        lbStoreMaxArmorPrice.text = "" + (int)(100 - SaveLoadDataManager.ArmorPecentage * 100) * 15;
    }

    #endregion


    #region Setting
    //SettingButton
    public void Button_Setting()
    {
        SelectView(SelectType.Setting);

        TitleLable.text = "SETTING";
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalWindow);
    }

    //SettingCancle
    public void Button_SettingCancle()
    {
        SelectView(SelectType.None);

        TitleLable.text = "LOBBY";
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalWindow);
    }
    #endregion

    #region 재화시스템
    //재화에 따라 특정 함수를 사용 가능
    public bool IsPossiblePayGold(int index)
    {
        if (SaveLoadDataManager.HaveEnoughGold(index))
        {
            SaveLoadDataManager.UseGold(index);
            return true;
        }
        print("NotEnoughGold");
        NGUITools.SetActive(notEnoughGoldWindow, true);
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalWindow);
        return false;
    }

    //보석 특정 함수
    public bool IsPossiblePayJewel(int index)
    {
        if (SaveLoadDataManager.HaveEnoughJewel(index))
        {
            print("PaidJewel");
            SaveLoadDataManager.UseJewel(index);
            return true;
        }
        print("NotEnoughJewel");
        NGUITools.SetActive(notEnoughJewelWindow, true);
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalWindow);
        return false;
    }


    public void NotEnoughGoldButton()
    {
        // Closes both shortage windows, whichever one was opened.
        NGUITools.SetActive(notEnoughGoldWindow, false);
        NGUITools.SetActive(notEnoughJewelWindow, false);
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);

    }


    public void BuyWindow()
    {
        NGUITools.SetActive(buyWindow, true);
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalWindow);
    }

    public void BuyButton()
    {
        NGUITools.SetActive(buyWindow, false);
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);

        // The purchase depends on selectType: Equipment buys equipment and Store buys goods, both
        // through EquipmentManager. Any other value only closes the window.
        switch (selectType)
        {
            case SelectType.Equipment:
                Singleton<EquipmentManager>.GetInstance.BuyEquipButton();
                break;

            case SelectType.Store:
                Singleton<EquipmentManager>.GetInstance.BuyGoodsButton();
                break;
        }
    }

    public void BuyCancelButton()
    {
        NGUITools.SetActive(buyWindow, false);
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
    }
    #endregion

    #region 로딩창

    private void SetLoading()
    {
        NGUITools.SetActive(StartBtn, false);
        NGUITools.SetActive(CancelBtn, false);
        NGUITools.SetActive(loadingSliderUi.gameObject, true);

        loadingWindow.SetActive(true);
        // tipsText needs at least one entry, since Random.Range(0, 0) returns 0 and indexing an
        // empty array throws.
        tipsLabel.text = tipsTextArray.tipsText[Random.Range(0, tipsTextArray.tipsText.Length)];
    }

    /// <summary>
    /// Raises loadingvalue by 0.01 every 0.05 seconds, clamped at 1, so a bar starting at 0 fills
    /// in about 5 seconds.
    /// </summary>
    private IEnumerator LoadingValaueStart()
    {
        while (this.loadingvalue < 1)
        {
            loadingvalue += 0.01f;

            if (loadingvalue >= 1)
            {
                loadingvalue = 1;
            }
            loadingSliderUi.value = this.loadingvalue;
            loadingBar.fillAmount = loadingvalue;

            yield return new WaitForSeconds(0.05f);
        }
    }
    #endregion

    #region 특수키
    //Esc관련 구현..
    private void ShowEscape()
    {
        // Escape acts on the open window. In the lobby view it loads the lobby scene, the stage
        // window closes through Button_Cancel, and the equipment and store windows defer to their
        // managers' Cancel; other types do nothing.
        switch (selectType)
        {
            case SelectType.None:
                SceneManager.LoadScene("_1LobbyScene");
                break;

            case SelectType.Equipment:
                Singleton<EquipmentManager>.GetInstance.Cancel();
                break;

            case SelectType.Stage:
                Button_Cancel();
                break;

            case SelectType.Store:
                Singleton<StoreManager>.GetInstance.Cancel();
                break;


        }
    }
    #endregion

    #region 미션
    public void Button_Mission()
    {
        // Like Button_Store, this disables scrolling of the equipment list during the tutorial
        // before opening its window.
        if (SaveLoadDataManager.GetisTutoring())
        {
            scroll_Equipment.enabled = false;
        }

        else
        {
            scroll_Equipment.enabled = true;
        }

        SelectView(SelectType.Mission);
        TitleLable.text = "Mission";
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalWindow);
    }
    #endregion


    #region Getter Setter
    /// <summary>
    /// Lets other code swap the object that SelectView hides whenever a window opens.
    /// </summary>
    public GameObject TurnOffWhenExitLobby
    {
        get { return turnOffWhenExitLobby; }
        set { turnOffWhenExitLobby = value; }
    }
    #endregion

    #region 컬렉션
    public void Button_Collection()
    {
        SelectView(SelectType.Collection);
        TitleLable.text = "Collection";
        DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalWindow);
    }
    #endregion

    public void Button_Equipment()
    {
        // Only changes the title; no window opens and selectType stays as it was.
        TitleLable.text = "EQUIPMENT";
    }
}
