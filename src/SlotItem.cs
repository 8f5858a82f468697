/*
 * Moves one reel strip vertically each frame, either at a fixed fast speed or slowing onto a
 * target over m_fSlowTime. The strip wraps by HEIGHT_COLUME whenever it reaches MIN_HEIGHT.
 * LotteryView drives it with SpinFast, StopAtItem and SetItemPos, and a reel with m_bNotifyEnd
 * reports its stop through LotteryView.EndSpin.
 */
using UnityEngine;

public class SlotItem : MonoBehaviour
{
	public SLOT_STATE m_State = SLOT_STATE.STAY;

	public bool m_bNotifyEnd;

	private float m_fSlowSpeed;

	private float m_fSlowTarget;

	public float m_fSlowTime = 0.5f;

	private float m_fTimer;

	private void LateUpdate()
	{
		if (this.m_State == SLOT_STATE.STAY)
		{
			return;
		}
		// The wrap check runs before moving in both moving states, which keeps the strip looping.
		if (base.transform.localPosition.y <= LotteryViewData.MIN_HEIGHT)
		{
			this.MoveY(LotteryViewData.HEIGHT_COLUME);
		}
		if (this.m_State == SLOT_STATE.FAST)
		{
			float yDelta = LotteryViewData.MAX_SPEED * Time.deltaTime;
			this.MoveY(yDelta);
		}
		else if (this.m_State == SLOT_STATE.SLOW)
		{
			float step = Time.deltaTime;
			// The last slow step is cut to the time remaining, so total travel equals speed times
			// m_fSlowTime; for example, 0.01 s left in a 0.016 s frame moves only 0.01 s worth.
			if (this.m_fTimer < Time.deltaTime)
			{
				step = this.m_fTimer;
			}
			this.MoveY(this.m_fSlowSpeed * step);
			this.m_fTimer -= Time.deltaTime;
			if (this.m_fTimer < 0f)
			{
				this.m_fTimer = this.m_fSlowTime;
				this.SetY(this.m_fSlowTarget);
				this.m_State = SLOT_STATE.STAY;
				if (this.m_bNotifyEnd)
				{
					LotteryView.m_pIns.EndSpin();
				}
			}
		}
	}

	private void MoveY(float yDelta)
	{
		Vector3 localPosition = base.transform.localPosition;
		localPosition.y += yDelta;
		base.transform.localPosition = localPosition;
	}

	private void SetY(float yValue)
	{
		Vector3 localPosition = base.transform.localPosition;
		localPosition.y = yValue;
		base.transform.localPosition = localPosition;
	}

	public void SpinFast()
	{
		this.m_State = SLOT_STATE.FAST;
	}

	public void SetState(SLOT_STATE state)
	{
		this.m_State = state;
	}

	public void StopAtItem(LotteryItemType item)
	{
		int index = (int)item - 1;
		this.m_fSlowTarget = LotteryViewData.ITEM_POS_RATE[index] * LotteryViewData.HEIGHT_ONE + LotteryViewData.OFFSET;
		// The distance is the travel to the wrap point plus the travel from TURN_HEIGHT to the
		// target, covered evenly over m_fSlowTime (0.5 s by default), so speed is distance/0.5.
		float distance = LotteryViewData.MIN_HEIGHT - base.transform.localPosition.y + (this.m_fSlowTarget - LotteryViewData.TURN_HEIGHT);
		this.m_fSlowSpeed = distance / this.m_fSlowTime;
		this.m_State = SLOT_STATE.SLOW;
		this.m_fTimer = this.m_fSlowTime;
	}

	public void SetItemPos(LotteryItemType item)
	{
		// Item values start at 1 and map to index 0 of ITEM_POS_RATE.
		int index = (int)item - 1;
		this.m_fSlowTarget = LotteryViewData.ITEM_POS_RATE[index] * LotteryViewData.HEIGHT_ONE + LotteryViewData.OFFSET;
		this.SetY(this.m_fSlowTarget);
		this.m_State = SLOT_STATE.STAY;
	}
}
