/*
 * Runs the parent-child reward slot machine. StartScroll chooses the child or parent reward texts
 * and roll table, builds one QZItem per text under SlotRoot, lays them out, fills the reward list
 * labels and shows a prompt. Scroll then rolls a result, and the Move coroutine spins SlotRoot,
 * settles on the result and plays effects. Two seconds later, ShowResult passes the chosen text to
 * QinZiPanelLogic and returns the items to the pool. StartScroll must come before Scroll, since it
 * fills Descinfo and SlotProMap, and Update keeps the result label flashing while it has text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QZSlotManager : BaseWin
{

    public static QZSlotManager m_pIns = null;

    #region INFO

    List<string> Descinfo = new List<string>();

    #endregion


    #region 预制体与Item数量

    public QZItem DecObj;
    public GameObject SlotRoot;
    public List<QZItem> item;

    public UILabel[] rewardListLab;
    public float slotSpeed;

    #endregion


    #region 概率控制

    public IDictionary<int, int> SlotProMap = new Dictionary<int, int>();
    /// <summary>
    /// Keys 10 to 100 in steps of 10 pair with indices 0 to 9 into ParentDescinfo; GetSlotResult
    /// looks up a roll from 0 to 99 in the chosen table.
    /// </summary>
    public IDictionary<int, int> ParentSlotProMap = new Dictionary<int, int>()
        {
            {10,0},
            {20,1},
            {30,2},
            {40,3},
            {50,4},
            {60,5},
            {70,6},
            {80,7}, 
            {90,8},
            {100,9}
        };

    List<string> ParentDescinfo = new List<string>()
        {
            "★宝贝周末按时起床1次★",
            "★宝贝帮忙洗碗1次★",
            "★宝贝为爸爸妈妈画1幅画★",
            "★宝贝收拾自己的房间1次★",
            "★宝贝好好学习半小时★",
            "★宝贝为爸爸妈妈讲1个故事★",
            "★宝贝今天玩游戏的时间爸妈说了算★",
            "★宝贝坚持看完1本爸爸妈妈选的书★",
            "★宝贝背诵诗词1首★",
            "★宝贝练习英语10分钟★"
        };

    /// <summary>
    /// Same shape as ParentSlotProMap, indexing ChildDescinfo.
    /// </summary>
    public IDictionary<int, int> ChildSlotProMap = new Dictionary<int, int>() 
        {
            {10,0},
            {20,1},
            {30,2},
            {40,3},
            {50,4},
            {60,5},
            {70,6},
            {80,7}, 
            {90,8},
            {100,9}
        };

    List<string> ChildDescinfo = new List<string>()
        {
            "★爸爸妈妈帮宝贝买1个玩具★",
            "★爸爸妈妈口头表扬宝贝3次★",
            "★爸爸妈妈给宝贝发1朵小红花★",
            "★爸爸妈妈摸头并拥抱宝贝1次★",
            "★爸爸妈妈给宝贝买1个新的文具盒★",
            "★爸爸妈妈买1个宝贝喜欢吃的东西★",
            "★宝贝获得半小时自由活动时间★",
            "★爸爸妈妈带宝贝去动物园玩1次★",
            "★爸爸妈妈今天不准批评宝贝★",
            "★宝贝获得20分钟看电视的时间★"
        };

    #endregion


    /// <summary>
    /// Pool of deactivated QZItems that ResetQZItem fills and GetQZItem takes from first, so later
    /// draws reuse objects instead of instantiating new ones.
    /// </summary>
    IList<QZItem> cacheItemLst = new List<QZItem>();


    public UILabel LotteryResultDesc;
    public Animation StartBtnAnim;

    #region 方案修改以适应长屏幕

    [SerializeField]
    UISprite lotteryBackground;
    [SerializeField]
    Transform headRoot;
    [SerializeField]
    Transform slotRoot;
    [SerializeField]
    UISprite ThreeSlotPos;          // 重要
    [SerializeField]
    Transform btnRoot;
    [SerializeField]
    Transform footRoot;

    #endregion

	void fitLongScreen()
    {
        // How far height over width exceeds 1.667; for a 1080 by 2160 screen it is 2.0 - 1.667,
        // about 0.333, and each block below grows or shifts in proportion.
        float ratio = (float)Screen.height / Screen.width - 1.6666666f;

        // For that screen the header lands at y = 240 × 2 - 128 = 352, and the slot root sits 433
        // below it, at -81.
        headRoot.localPosition = new Vector3( headRoot.localPosition.x, 240f * Screen.height / Screen.width - 128, 0);
        slotRoot.localPosition = new Vector3(slotRoot.localPosition.x, headRoot.localPosition.y -  433, 0);

        lotteryBackground.SetDimensions((int)ThreeSlotPos.localSize.x, (int)(lotteryBackground.localSize.y + ratio * 240));
        
        // ThreeSlotPos is resized before it is positioned, because its new height places both it
        // and the buttons; at ratio 0.333 it grows by about 66, and the background, which also
        // takes its width, grows by 80.
        ThreeSlotPos.SetDimensions((int)ThreeSlotPos.localSize.x, (int)(ThreeSlotPos.localSize.y + ratio * 200));
        Debug.LogError(ThreeSlotPos.localSize.y);
        ThreeSlotPos.transform.localPosition = new Vector3(ThreeSlotPos.transform.localPosition.x,
                                                            slotRoot.localPosition.y - 44 - ThreeSlotPos.localSize.y / 2, 0);

        btnRoot.localPosition = new Vector3(btnRoot.localPosition.x, 
                                            ThreeSlotPos.transform.localPosition.y - ThreeSlotPos.localSize.y / 2 - 69);

        // The footer moves down by ratio × 152, about 51 at ratio 0.333.
        footRoot.localPosition = footRoot.localPosition - ratio * 152 * Vector3.up;
    }

    float m_fFlashTimer = 0;
    void Update()
    {
        // No flashing while the label is empty; otherwise the label toggles every 0.5 s.
        if (string.IsNullOrEmpty(LotteryResultDesc.text)) return;

        m_fFlashTimer -= Time.deltaTime;
        if (m_fFlashTimer <= 0)
        {
            LotteryResultDesc.gameObject.SetActive(!LotteryResultDesc.gameObject.activeSelf);
            m_fFlashTimer = 0.5f;
        }
    }

    void  FirstsetResultTxt(bool _childWin)
    {
        string _firstTxt;
        if (_childWin)
        {
            _firstTxt = "请宝贝抽奖";
        }
        else
        {
            _firstTxt = "请爸爸妈妈抽奖";
        }
        LotteryResultDesc.SetText(_firstTxt);
        // Resetting the timer with the label switched on keeps it visible for a full 0.5 s before
        // the first toggle.
        m_fFlashTimer = 0.5f;
        LotteryResultDesc.gameObject.SetActive(true);
        // The BGM clip plays once, not looped, at the current sound volume, replacing whatever
        // QzSlotAS was playing.
        QzSlotAS.Stop();
        QzSlotAS.clip = SoundController.m_pIns.GetSoundClipByName("BGM");
        QzSlotAS.loop = false;
        QzSlotAS.volume = AudioManager.m_pIns.m_SoundVolume;
        QzSlotAS.Play();
    }

    void setResultTxt(string _str)
    {
        LotteryResultDesc.SetText(_str);
        m_fFlashTimer = 0.5f;
        LotteryResultDesc.gameObject.SetActive(true);
    }


    void Awake()
    {
        m_pIns = this;

        // Cached here for the prompt, the spin and the end of the draw, so the AudioSource must
        // sit on this same GameObject.
        QzSlotAS = gameObject.GetComponent<AudioSource>();
    }

    //获取QZItem
    public QZItem GetQZItem(string _desc)
    {
        QZItem _item = null;
        if (cacheItemLst != null && cacheItemLst.Count > 0)
        {
            // Reuses the first pooled item; a pooled object is reactivated, reparented under
            // SlotRoot, moved to the origin and set to unit scale, so it matches a new one.
            _item = cacheItemLst[0];
            cacheItemLst.RemoveAt(0);
        }
        else
        {
            _item = (QZItem)Instantiate(DecObj, Vector3.zero, Quaternion.identity);
        }
        _item.gameObject.SetActive(true);
        _item.transform.parent = SlotRoot.transform;
        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.one;

        _item.InitItemDec(_desc);

        return _item;
    }

    //缓存_item
    public void ResetQZItem()
    {
        // Empties item into the pool; ShowResult calls this so the next InitDesc starts with an
        // empty item list.
        while (item.Count > 0)
        {
            item[0].gameObject.SetActive(false);
            cacheItemLst.Add(item[0]);
            item.RemoveAt(0);
        }
    }


    //开始滚动
    public void StartScroll(bool _childWin)
    {
        // Clears the running flag, which Move sets and never clears, so each StartScroll permits
        // one Scroll.
        curIsRunning = false;
        if (_childWin)
        {
            // The lists are assigned by reference, so Descinfo and SlotProMap are the child or
            // parent collections themselves.
            Descinfo = ChildDescinfo;
            SlotProMap = ChildSlotProMap;
        }
        else
        {
            Descinfo = ParentDescinfo;
            SlotProMap = ParentSlotProMap;
        }

        InitDate(_childWin);
    }
    //初始化数据
    void InitDate(bool _childWin)
    {
        InitDesc();

        Layout();

        InitRewardList();

        FirstsetResultTxt(_childWin);
    }


    public void InitDesc()
    {
        // Appends to item rather than replacing it, so leftover items from an earlier draw must
        // already have been pooled.
        for (int i = 0; i < Descinfo.Count; i++)
        {
            item.Add(GetQZItem(Descinfo[i]));
        }
    }

    int spacing = 108;
    public void Layout()
    {
        for (int i = 0, imax = item.Count; i < imax; i++)
        {
            // Entries stack upward 108 apart: item 0 at y = -128 and item 9 at 844.
            item[i].transform.localPosition = new Vector3(-87, spacing * i - 128, -81);
        }
    }

    public void InitRewardList()
    {
        for (int i = 0; i < rewardListLab.Length; i++)
        {
            // Uses the first rewardListLab.Length descriptions, so there must be no more labels
            // than entries in Descinfo.
            rewardListLab[i].SetText(Descinfo[i]);
        }
    }

    int resultNum;
    int slotTimes;
    int slotResult;
    bool curIsRunning;


    AudioSource QzSlotAS;
    public UISprite AwardMask;
    public GameObject LottoryEffectRoot;
    public void Scroll()
    {
        // Ignored once a spin has started, since curIsRunning stays true until the next
        // StartScroll.
        if (curIsRunning)
        {
            return;
        }

        // The result is rolled before the spin starts; Move only animates toward it.
        resultNum = GetSlotResult();
        StartCoroutine(Move(resultNum));
        setResultTxt("正在抽奖");
        QzSlotAS.Stop();
        QzSlotAS.clip = SoundController.m_pIns.GetSoundClipByName("Rotation");
        QzSlotAS.loop = true;
        QzSlotAS.volume = AudioManager.m_pIns.m_SoundVolume;
        QzSlotAS.Play();

        StartBtnAnim.Play();
    }

    IEnumerator Move(int resultNum)
    {
        // Every spin starts from y = 0.
        SlotRoot.transform.localPosition = new Vector3(SlotRoot.transform.localPosition.x, 0, SlotRoot.transform.localPosition.z);
        curIsRunning = true;

        while (true)
        {
            SlotRoot.transform.Translate(new Vector3(0, slotSpeed * Time.deltaTime, 0));
            // Passing -744 snaps the strip back to 0 and counts a lap; the second lap starts the
            // final approach.
            if (SlotRoot.transform.localPosition.y < -744)
            {
                SlotRoot.transform.localPosition = new Vector3(SlotRoot.transform.localPosition.x, 0, SlotRoot.transform.localPosition.z);
                slotTimes++;
                if (slotTimes >= 2)
                {
                    // Final approach at 300 units per second down to -resultNum × 108, then a snap
                    // to (1 - resultNum) × 108; for resultNum 3 it moves to about -324 and settles
                    // at -216.
                    while (SlotRoot.transform.localPosition.y > -resultNum * spacing)
                    {
                        SlotRoot.transform.localPosition = new Vector3(SlotRoot.transform.localPosition.x, SlotRoot.transform.localPosition.y + -300f * Time.deltaTime, SlotRoot.transform.localPosition.z);
                        yield return new WaitForSeconds(0.001f);
                    }
                    SlotRoot.transform.localPosition = new Vector3(SlotRoot.transform.localPosition.x, (1 - resultNum) * spacing, SlotRoot.transform.localPosition.z);

                    // The lap count is reset so the next spin also makes two laps.
                    slotTimes = 0;
                    break;
                }
            }
            yield return new WaitForSeconds(Time.fixedDeltaTime);
        }

        GetResult();
        setResultTxt("抽奖结束");
        QzSlotAS.Stop();
        // AwardMask's alpha is set to 255 here and back to 0 by resetAwardMask half a second
        // later.
        AwardMask.color = new Color(AwardMask.color.r, AwardMask.color.g, AwardMask.color.b, 255);
        // Invoke calls methods by name, so renaming resetAwardMask or ShowResult silently stops
        // these calls.
        Invoke("resetAwardMask", 0.5f);

        GameObject eff = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.EFFECT_LOTTORY, false);
        eff.transform.parent = LottoryEffectRoot.transform;
        eff.transform.localPosition = Vector3.zero;
        // The lottery effect is parented to LottoryEffectRoot and destroyed after one second.
        Destroy(eff, 1);

        SoundController.m_pIns.PlaySoundByName("Pumping", false);
        Invoke("ShowResult", 2);
    }

    void resetAwardMask()
    {
        AwardMask.color = new Color(AwardMask.color.r, AwardMask.color.g, AwardMask.color.b, 0);
    }


    int GetSlotResult()
    {
        // Unity's integer Random.Range excludes the upper bound, so the roll is 0 to 99.
        int slotProbability = Random.Range(0, 100);
        return SlotProMap.GetResultByKey(slotProbability);
    }


    public string GetResult()
    {
        // Only meaningful after Scroll has set resultNum, and resultNum must be a valid Descinfo
        // index.
        return Descinfo[resultNum];
    }

    void ShowResult()
    {
        // With true, the list is only closed if it is open; a closed list stays closed.
        ShowOrHideRewardList(true);
        QinZiPanelLogic.m_pIns.ShowLottoryResult(GetResult());
        // Pooling the items here is what lets the next StartScroll rebuild the strip from scratch.
        ResetQZItem();
    }



    public	void	ShowOrHideRewardList(bool _reset = false)
    {
        // The reset call only ever hides; a normal call toggles between showing and hiding.
        if (_reset && !isShow) return;

        if (isShow)
        {
            // isShow records which way the tween last played and which arrow is visible.
            RewardListTween.PlayReverse();
            ArrowUp.SetActive(true);
            ArrowDown.SetActive(false);
            isShow = false;
        }
        else
        {
            RewardListTween.PlayForward();
            ArrowUp.SetActive(false);
            ArrowDown.SetActive(true);
            isShow = true;
        }
    }

    public	TweenPosition	RewardListTween;
    public	GameObject		ArrowUp;
    public	GameObject		ArrowDown;
    bool					isShow = false;



	void Start () 
    {
        // The long-screen layout is applied once, at start, only when GameRunningData requests it.
        if (GameRunningData.m_pIns.NeedFitLongScreen)
            fitLongScreen();
	}
}
