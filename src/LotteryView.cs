/*
 * Runs a three-reel slot lottery screen where each spin spends one lottery count, draws a result
 * from LotteryManager, stops the reels on it and pays it. Control moves through timed Invoke
 * calls. Init queues the first spin, BeginSpin starts the reels, Invoke_End_Lottery_Anim draws the
 * result and stops them, and the reel that notifies calls EndSpin. EndSpin pays the result and,
 * except after a Revive, queues BeginSpin again. m_State and m_SpinResult carry one spin between
 * these steps, and resultCountMap tallies wins for the summary built by Invoke_SlotAll. Once
 * isSlotAll is set, BeginSpin, EndSpin, gameOver and lotteryEnd return without acting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class LotteryView : MonoBehaviour
{
	/// <summary>
	/// Plays both the entry clip and the looping reel sound; it is stopped before each clip switch,
	/// so only one clip plays at a time.
	/// </summary>
	private AudioSource slotAS;

	/// <summary>
	/// Set in Awake to the latest instance; SlotItem reaches EndSpin through it.
	/// </summary>
	public static LotteryView m_pIns = null;

	/// <summary>
	/// Spin phase: SLOT_BEGINNING after Reset, SLOT_SPIN while the reels run fast, SLOT_SLOW while
	/// they settle, and SLOT_DISPLAY once EndSpin has handled the result.
	/// </summary>
	public MACHINE_STATE m_State;

	public SlotItem[] m_SlotArray;

	/// <summary>
	/// Result of the current spin, drawn when the reels are stopped and read by EndSpin and
	/// Invoke_SlotAll.
	/// </summary>
	public LotteryItemType m_SpinResult;

	public UILabel LotteryResultDesc;

	public UILabel LotteryCountLeft;

	public Animation RockerAnim;

	public Animation HandAnim;

	[SerializeField]
	private UISprite lotteryBackground;

	[SerializeField]
	private Transform headRoot;

	[SerializeField]
	private Transform slotRoot;

	[SerializeField]
	private UISprite ThreeSlotPos;

	[SerializeField]
	private Transform btnRoot;

	[SerializeField]
	private Transform footRoot;

	/// <summary>
	/// Counts down to the next visibility toggle of the result label; Update flips the label every
	/// 0.5 s.
	/// </summary>
	private float m_fFlashTimer;

	/// <summary>
	/// True from enable until the first queued start; while it is set, BeginSpin only shows the
	/// hand and returns.
	/// </summary>
	private bool enterStatus;

	/// <summary>
	/// Once Invoke_End_Lottery_Anim sets this, every later spin queues its own stop 2.3 s after it
	/// starts.
	/// </summary>
	public bool AutoFlag;

	/// <summary>
	/// Whether the hand hint is still wanted; it is cleared the first time the reels are stopped.
	/// </summary>
	private bool showHand;

	public UISprite AwardMask;

	public GameObject LottoryEffectRoot;

	/// <summary>
	/// Set by Invoke_SlotAll to end the spin loop; BeginSpin, EndSpin, gameOver and lotteryEnd
	/// check it first.
	/// </summary>
	private bool isSlotAll;

	[SerializeField]
	private GameObject confirmBtn;

	[SerializeField]
	private GameObject ExistRewardDialog;

	[SerializeField]
	private GameObject NoRewardDialog;

	/// <summary>
	/// Screen positions for summary entries, taken in the order the tally is enumerated, so there
	/// must be at least as many positions as distinct results.
	/// </summary>
	[SerializeField]
	private Transform[] rewardPosArr;

	/// <summary>
	/// Summary entries, indexed by item value minus one.
	/// </summary>
	[SerializeField]
	private List<RewardInfo> rewardLst;

	[SerializeField]
	private TweenPosition rewardListTween;

	[SerializeField]
	private GameObject arrowUp;

	[SerializeField]
	private GameObject arrowDown;

	/// <summary>
	/// Whether the reward list tween is currently played forward.
	/// </summary>
	private bool isShow;

	/// <summary>
	/// Count of each item type won during this visit, excluding None and Again; it is cleared on
	/// enable.
	/// </summary>
	private IDictionary<LotteryItemType, int> resultCountMap = new Dictionary<LotteryItemType, int>();

	private void Awake()
	{
		LotteryView.m_pIns = this;
		this.slotAS = base.gameObject.GetComponent<AudioSource>();
	}

	private void fitLongScreen()
	{
		// The offset is zero at a height/width ratio of 1.6667 and positive on taller screens; for
		// example, 1080 wide by 2160 high gives 2.0 - 1.6667 ≈ 0.333.
		float ratioOffset = (float)Screen.height / (float)Screen.width - 1.66666663f;
		// The header y grows with the ratio: at 2.0 it becomes 240*2.0 - 128 = 352.
		this.headRoot.localPosition = new Vector3(this.headRoot.localPosition.x, 240f * (float)Screen.height / (float)Screen.width - 128f, 0f);
		// Each later root is placed from the one above it, so these steps must stay in this order.
		this.slotRoot.localPosition = new Vector3(this.slotRoot.localPosition.x, this.headRoot.localPosition.y - 433f, 0f);
		// Gives the slot frame the background's current width and makes it taller by offset*200,
		// about 67 units at an offset of 0.333.
		this.ThreeSlotPos.SetDimensions((int)this.lotteryBackground.localSize.x, (int)(this.ThreeSlotPos.localSize.y + ratioOffset * 200f));
		this.lotteryBackground.SetDimensions((int)this.ThreeSlotPos.localSize.x, (int)(this.lotteryBackground.localSize.y + ratioOffset * 280f));
		UnityEngine.Debug.LogError(this.ThreeSlotPos.localSize.y);
		// Puts the frame centre 42 units plus half its new height below slotRoot, so the frame's
		// top edge sits 42 units below slotRoot.
		this.ThreeSlotPos.transform.localPosition = new Vector3(this.ThreeSlotPos.transform.localPosition.x, this.slotRoot.localPosition.y - 42f - this.ThreeSlotPos.localSize.y / 2f, 0f);
		// Buttons sit 69 units below the frame's bottom edge.
		this.btnRoot.localPosition = new Vector3(this.btnRoot.localPosition.x, this.ThreeSlotPos.transform.localPosition.y - this.ThreeSlotPos.localSize.y / 2f - 69f, 0f);
		// The footer moves down by offset*152, about 51 units at an offset of 0.333.
		this.footRoot.localPosition -= ratioOffset * 152f * Vector3.up;
	}

	private void Start()
	{
		if (GameRunningData.m_pIns.NeedFitLongScreen)
		{
			this.fitLongScreen();
		}
	}

	private void setResultTxt(string _str)
	{
		// Restarting the timer and forcing the label active keeps new text visible for a full 0.5
		// s before the flashing resumes.
		ExMethod.SetText(this.LotteryResultDesc, _str);
		this.m_fFlashTimer = 0.5f;
		this.LotteryResultDesc.gameObject.SetActive(true);
	}

	private void Update()
	{
		// Empty text stops the flashing and leaves the label in whatever visibility it had.
		if (this.LotteryResultDesc.text.Equals(string.Empty))
		{
			return;
		}
		this.m_fFlashTimer -= Time.deltaTime;
		if (this.m_fFlashTimer <= 0f)
		{
			this.LotteryResultDesc.gameObject.SetActive(!this.LotteryResultDesc.gameObject.activeSelf);
			this.m_fFlashTimer = 0.5f;
		}
	}

	/// <summary>
	/// Runs on every enable, so per-visit flags and audio are reset here, and the calls an earlier
	/// visit left pending are dropped; the first spin starts 2 s later.
	/// </summary>
	public void Init()
	{
		base.CancelInvoke();
		UILogic.m_pIns.HideItemProgress();
		this.AutoFlag = false;
		this.showHand = true;
		this.setResultTxt("幸运转不停，惊喜送给你！");
		ExMethod.SetText(this.LotteryCountLeft, "X" + LotteryManager.m_pIns.LRunningData.LotteryCount.ToString());
		base.Invoke("Invoke_Start_Lottery_Anim", 2f);
		MusicController.m_pIns.PlayMusicByIndex(1);
		// Stopping before the clip swap ends any reel sound still looping from an earlier visit.
		this.slotAS.Stop();
		this.slotAS.clip = SoundController.m_pIns.GetSoundClipByName("BGM");
		this.slotAS.loop = false;
		this.slotAS.volume = AudioManager.m_pIns.m_SoundVolume;
		this.slotAS.Play();
	}

	private void OnEnable()
	{
		UILogic.m_pIns.SetBackGround(true);
		this.Init();
		// The handler is added here and removed in OnDisable, so the label tracks count changes
		// only while the screen is enabled.
		LotteryManager.m_pIns.LRunningData.OnLotteryCountChangeEvent += new Action<int>(this.showLotteryCount);
		this.resetLotteryDialog();
		// Clears isSlotAll and the tally, so each visit starts a fresh summary.
		this.resetSlotAll();
		// Set after Init, which cancels pending calls and queues the first start; that start
		// clears this flag 2 s later.
		this.enterStatus = true;
		int itemTypeCount = Enum.GetNames(typeof(LotteryItemType)).Length;
		int[] randomItems = new int[3];
		// Random.Range with ints excludes its upper bound. For n enum names, the first reel gets 1
		// to n/2-1 and the second gets n/2 to n-1; with n = 9 these are 1–3 and 4–8. The first two
		// reels therefore never match, and value 0 is never chosen.
		randomItems[0] = UnityEngine.Random.Range(1, itemTypeCount / 2);
		randomItems[1] = UnityEngine.Random.Range(itemTypeCount / 2, itemTypeCount);
		randomItems[2] = UnityEngine.Random.Range(1, itemTypeCount);
		this.m_SlotArray[0].SetItemPos((LotteryItemType)randomItems[0]);
		this.m_SlotArray[1].SetItemPos((LotteryItemType)randomItems[1]);
		this.m_SlotArray[2].SetItemPos((LotteryItemType)randomItems[2]);
		// Clears the previous result and returns the state to SLOT_BEGINNING.
		this.Reset();
	}

	private void OnDisable()
	{
		// The new delegate wraps the same method on this instance, so it compares equal to the one
		// added in OnEnable and removes it.
		LotteryManager.m_pIns.LRunningData.OnLotteryCountChangeEvent -= new Action<int>(this.showLotteryCount);
		UILogic.m_pIns.SetBackGround(false);
		// Hides the hand hint; Init sets showHand again on the next enable.
		this.HandAnim.gameObject.SetActive(false);
	}

	private void showLotteryCount(int _count)
	{
		ExMethod.SetText(this.LotteryCountLeft, "X" + _count.ToString());
	}

	private void BeginSpin()
	{
		// A spin still queued after Invoke_SlotAll does nothing.
		if (this.isSlotAll)
		{
			return;
		}
		if (this.showHand)
		{
			this.HandAnim.gameObject.SetActive(true);
			this.HandAnim.Play();
		}
		// Before the first queued start, a call only shows the hand.
		if (this.enterStatus)
		{
			return;
		}
		// Spends one count; if that fails, the screen ends through gameOver instead of spinning.
		if (!LotteryManager.m_pIns.LRunningData.Use(1))
		{
			this.gameOver();
			return;
		}
		this.setResultTxt("正在抽奖，祝你好运！");
		this.slotAS.Stop();
		this.slotAS.clip = SoundController.m_pIns.GetSoundClipByName("Rotation");
		this.slotAS.loop = true;
		this.slotAS.volume = AudioManager.m_pIns.m_SoundVolume;
		this.slotAS.Play();
		for (int i = 0; i < this.m_SlotArray.Length; i++)
		{
			this.m_SlotArray[i].SpinFast();
		}
		// Invoke_End_Lottery_Anim draws a result and stops the reels only while the state is
		// SLOT_SPIN.
		this.m_State = MACHINE_STATE.SLOT_SPIN;
		// In auto mode the stop is queued here; otherwise nothing in this class stops the reels
		// until Invoke_End_Lottery_Anim is called.
		if (this.AutoFlag)
		{
			base.Invoke("Invoke_End_Lottery_Anim", 2.3f);
		}
	}

	private void gameOver()
	{
		if (this.isSlotAll)
		{
			return;
		}
		this.setResultTxt("乐跑结束");
		SoundController.m_pIns.PlaySoundByName("Over", false);
		// The screen is left 2 s later, after the end text and sound.
		base.Invoke("lotteryEnd", 2f);
	}

	private void lotteryEnd()
	{
		if (this.isSlotAll)
		{
			return;
		}
		MainPanelLogic.m_pIns.Return();
		UILogic.m_pIns.ExPanel();
	}

	public void EndSpin()
	{
		if (this.isSlotAll)
		{
			return;
		}
		// A loss queues another BeginSpin in either branch; that call runs Use(1), and gameOver
		// follows if Use(1) fails.
		if (this.m_SpinResult == LotteryItemType.None)
		{
			if (LotteryManager.m_pIns.LRunningData.LotteryCount > 0)
			{
				this.setResultTxt("好可惜，再玩一次吧！");
				SoundController.m_pIns.PlaySoundByName("Sui", false);
				base.Invoke("BeginSpin", 1.5f);
			}
			else
			{
				this.setResultTxt("非常遗憾，欢迎您下次再来");
				base.Invoke("BeginSpin", 2f);
			}
		}
		else if (this.m_SpinResult == LotteryItemType.Revive)
		{
			// A Revive is paid, but no further spin is queued, so the loop stops here.
			this.slotReward(this.m_SpinResult);
		}
		else
		{
			// Other results, including Again, are paid, and the next spin follows after 2.8 s,
			// leaving time for the reward text and effect.
			this.slotReward(this.m_SpinResult);
			base.Invoke("BeginSpin", 2.8f);
		}
		// Set after any payout, so a later Invoke_End_Lottery_Anim sees that the reels are not
		// spinning.
		this.m_State = MACHINE_STATE.SLOT_DISPLAY;
	}

	private LotteryItemType SlotRandomResult()
	{
		LotteryItemType lotteryItemType = LotteryManager.m_pIns.Lottery1Item();
		// In rank mode a Revive draw becomes a loss.
		if (Singleton<GameModeControl>.Instance.IsInRankMode() && lotteryItemType == LotteryItemType.Revive)
		{
			lotteryItemType = LotteryItemType.None;
		}
		// Losses and Again return without being tallied, so they never appear in the summary.
		if (lotteryItemType == LotteryItemType.None || lotteryItemType == LotteryItemType.Again)
		{
			return lotteryItemType;
		}
		// Any other draw adds one to its tally; for example, a second CoinAdd makes its count 2.
		if (this.resultCountMap.ContainsKey(lotteryItemType))
		{
			this.resultCountMap[lotteryItemType]++;
		}
		else
		{
			this.resultCountMap.Add(lotteryItemType, 1);
		}
		return lotteryItemType;
	}

	public void Invoke_Start_Lottery_Anim()
	{
		// Clears the entry flag so BeginSpin actually spends a count and spins.
		this.enterStatus = false;
		this.BeginSpin();
	}

	public void Invoke_End_Lottery_Anim()
	{
		this.enterStatus = false;
		this.AutoFlag = true;
		if (this.showHand)
		{
			this.HandAnim.gameObject.SetActive(false);
			this.showHand = false;
		}
		// Only a running spin is stopped; in other states the call just plays a sound when no
		// count is left.
		if (this.m_State == MACHINE_STATE.SLOT_SPIN)
		{
			SoundController.m_pIns.PlaySoundByName("PullRocker", false);
			this.RockerAnim.Play();
			this.slotAS.Stop();
			// The result is drawn and tallied now, before the reels slow down.
			this.m_SpinResult = this.SlotRandomResult();
			// A loss stops the reels on random items drawn as in OnEnable, so the first two differ
			// and no line forms; any reel after the third takes the third value.
			if (this.m_SpinResult == LotteryItemType.None)
			{
				int itemTypeCount = Enum.GetNames(typeof(LotteryItemType)).Length;
				int[] randomItems = new int[3];
				randomItems[0] = UnityEngine.Random.Range(1, itemTypeCount / 2);
				randomItems[1] = UnityEngine.Random.Range(itemTypeCount / 2, itemTypeCount);
				randomItems[2] = UnityEngine.Random.Range(1, itemTypeCount);
				for (int i = 0; i < this.m_SlotArray.Length; i++)
				{
					if (i > 2)
					{
						this.m_SlotArray[i].StopAtItem((LotteryItemType)randomItems[2]);
					}
					else
					{
						this.m_SlotArray[i].StopAtItem((LotteryItemType)randomItems[i]);
					}
				}
			}
			else
			{
				// A win stops every reel on the same item.
				for (int j = 0; j < this.m_SlotArray.Length; j++)
				{
					this.m_SlotArray[j].StopAtItem(this.m_SpinResult);
				}
			}
			// Reels with m_bNotifyEnd call EndSpin once they settle.
			this.m_State = MACHINE_STATE.SLOT_SLOW;
		}
		else if (LotteryManager.m_pIns.LRunningData.LotteryCount <= 0)
		{
			SoundController.m_pIns.PlaySoundByName("NO", false);
		}
	}

	private void slotReward(LotteryItemType _lotteryItemType)
	{
		SoundController.m_pIns.PlaySoundByName("Pumping", false);
		// Raises the mask alpha for a flash, which resetAwardMask clears 0.5 s later.
		this.AwardMask.color = new Color(this.AwardMask.color.r, this.AwardMask.color.g, this.AwardMask.color.b, 255f);
		base.Invoke("resetAwardMask", 0.5f);
		// The effect is parented under LottoryEffectRoot and destroyed after 1 s.
		GameObject gameObject = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.EFFECT_LOTTORY, false);
		gameObject.transform.parent = this.LottoryEffectRoot.transform;
		gameObject.transform.localPosition = Vector3.zero;
		UnityEngine.Object.Destroy(gameObject, 1f);
		// Grants the prize, then shows its description for the current lottery level.
		LotteryManager.m_pIns.AcceptSlotReward(_lotteryItemType);
		LotteryItem lotteryItem = LotteryManager.m_pIns.GetLotteryItem(_lotteryItemType);
		this.setResultTxt(lotteryItem.GetDetailDesc((int)LotteryManager.m_pIns.LRunningData.LotteryLevel));
	}

	private void resetAwardMask()
	{
		this.AwardMask.color = new Color(this.AwardMask.color.r, this.AwardMask.color.g, this.AwardMask.color.b, 0f);
	}

	public void Reset()
	{
		this.m_SpinResult = LotteryItemType.None;
		this.m_State = MACHINE_STATE.SLOT_BEGINNING;
	}

	private void resetSlotAll()
	{
		this.isSlotAll = false;
		this.resultCountMap.Clear();
	}

	public void Invoke_SlotAll()
	{
		// A current Revive result makes this call do nothing.
		if (this.m_SpinResult == LotteryItemType.Revive)
		{
			return;
		}
		// Set first, so queued BeginSpin, EndSpin, gameOver and lotteryEnd calls do nothing from
		// here on.
		this.isSlotAll = true;
		// Reels still spinning are stopped now, which draws and tallies one more result.
		if (this.m_State == MACHINE_STATE.SLOT_SPIN)
		{
			this.Invoke_End_Lottery_Anim();
		}
		// A reel stopped but not settled has its result counted, and EndSpin will not pay it; a
		// Revive is granted by the summary.
		if (this.m_State == MACHINE_STATE.SLOT_SLOW && this.m_SpinResult != LotteryItemType.None && this.m_SpinResult != LotteryItemType.Revive)
		{
			LotteryManager.m_pIns.AcceptSlotReward(this.m_SpinResult);
		}
		// Hands the whole tally to LotteryManager.
		LotteryManager.m_pIns.LotteryItemAll(this.resultCountMap);
		SoundController.m_pIns.PlaySoundByName("Pumping", false);
		GameObject gameObject = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.EFFECT_LOTTORY, false);
		gameObject.transform.parent = this.LottoryEffectRoot.transform;
		gameObject.transform.localPosition = Vector3.zero;
		UnityEngine.Object.Destroy(gameObject, 1f);
		// An empty tally means nothing was won, so the no-reward dialog is shown and no list is
		// built.
		if (this.resultCountMap.Count == 0)
		{
			this.ExistRewardDialog.SetActive(false);
			this.NoRewardDialog.SetActive(true);
			return;
		}
		this.ExistRewardDialog.SetActive(true);
		this.NoRewardDialog.SetActive(false);
		int posIndex = 0;
		// Hides every entry first, so only items won this visit show.
		for (int i = 0; i < this.rewardLst.Count; i++)
		{
			if (this.rewardLst[i] != null)
			{
				this.rewardLst[i].gameObject.SetActive(false);
			}
		}
		foreach (KeyValuePair<LotteryItemType, int> current in this.resultCountMap)
		{
			LotteryItem lotteryItem = LotteryManager.m_pIns.GetLotteryItem(current.Key);
			// Entries are indexed by item value minus one; their screen slots follow enumeration
			// order through posIndex.
			int rewardIndex = (int)current.Key - 1;
			this.rewardLst[rewardIndex].gameObject.SetActive(true);
			if (current.Key != LotteryItemType.ScoreAdd && current.Key != LotteryItemType.CoinAdd && current.Key != LotteryItemType.Revive)
			{
				// Shows the level value truncated to int times the count; for example, 25.0 won 3
				// times shows 75. 1 is passed as the fallback when the level is not in the map.
				int levelValue = (int)ExMethod.GetValueByKey<int, float>(lotteryItem.LevelEVMap, (int)LotteryManager.m_pIns.LRunningData.LotteryLevel, 1f);
				ExMethod.SetText(this.rewardLst[rewardIndex].CountDescTxt, (levelValue * current.Value).ToString());
				ExMethod.SetText(this.rewardLst[rewardIndex].NameTxt, lotteryItem.Name);
				this.rewardLst[rewardIndex].gameObject.transform.position = this.rewardPosArr[posIndex].position;
			}
			else
			{
				// Score and coin boosts show the level value with a percent sign, not multiplied
				// by the count.
				ExMethod.SetText(this.rewardLst[rewardIndex].NameTxt, "下局+");
				if (current.Key == LotteryItemType.ScoreAdd)
				{
					ExMethod.SetText(this.rewardLst[rewardIndex].CountDescTxt, ExMethod.GetValueByKey<int, float>(lotteryItem.LevelEVMap, (int)LotteryManager.m_pIns.LRunningData.LotteryLevel, 1f).ToString() + "%");
				}
				else if (current.Key == LotteryItemType.CoinAdd)
				{
					ExMethod.SetText(this.rewardLst[rewardIndex].CountDescTxt, ExMethod.GetValueByKey<int, float>(lotteryItem.LevelEVMap, (int)LotteryManager.m_pIns.LRunningData.LotteryLevel, 1f).ToString() + "%");
				}
				else
				{
					// Revive overwrites the name text and shows no amount.
					ExMethod.SetText(this.rewardLst[rewardIndex].NameTxt, "立即复活");
					ExMethod.SetText(this.rewardLst[rewardIndex].CountDescTxt, string.Empty);
				}
				this.rewardLst[rewardIndex].gameObject.transform.position = this.rewardPosArr[posIndex].position;
			}
			posIndex++;
		}
		// When a Revive is in the tally, the confirm button is hidden and the Revive is granted
		// here.
		if (this.resultCountMap.ContainsKey(LotteryItemType.Revive))
		{
			this.confirmBtn.SetActive(false);
			LotteryManager.m_pIns.AcceptSlotReward(LotteryItemType.Revive);
		}
		else
		{
			this.confirmBtn.SetActive(true);
		}
	}

	public void Invoke_CloseLotteryAllPanel()
	{
		this.ExistRewardDialog.SetActive(false);
		this.NoRewardDialog.SetActive(false);
		// lotteryEnd returns while isSlotAll is set, so the flag is cleared for this one call and
		// set again after it, keeping queued spin steps blocked.
		this.isSlotAll = false;
		this.lotteryEnd();
		this.isSlotAll = true;
	}

	private void resetLotteryDialog()
	{
		this.ExistRewardDialog.SetActive(false);
		this.NoRewardDialog.SetActive(false);
	}

	public void ShowOrHideRewardList(bool _reset = false)
	{
		// With _reset, an open list is closed and a closed one is left alone; without it, the list
		// toggles.
		if (_reset && !this.isShow)
		{
			return;
		}
		if (this.isShow)
		{
			// Closing plays the tween in reverse and shows the up arrow; both branches hide the
			// hand.
			this.rewardListTween.PlayReverse();
			this.arrowUp.SetActive(true);
			this.arrowDown.SetActive(false);
			this.isShow = false;
			this.HandAnim.gameObject.SetActive(false);
		}
		else
		{
			this.rewardListTween.PlayForward();
			this.arrowUp.SetActive(false);
			this.arrowDown.SetActive(true);
			this.isShow = true;
			this.HandAnim.gameObject.SetActive(false);
		}
	}
}
