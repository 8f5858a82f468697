/*
 * The revive skill always declines. Healing grants one HP whenever _length / mi rises above its
 * highest earlier value.
 */
using UnityEngine;
using GameLogicNew;

public class SuitSkillLogic : MonoBehaviour {
	public static SuitSkillLogic m_pIns = null;
	
	private int reviveCounts = 1;
	private int lastHeal = 0;
	private int mi = 1;

	void Awake()
	{
		m_pIns = this;
	}
	
	public bool UseSuitReviveSkill()
	{
		return false;
	}
	
	public void UseSuitHealHPSkill(int _length)
	{
		// With mi = 1, lengths 3, 3 and 5 heal twice. Reset leaves lastHeal unchanged.
		int pre = _length / mi;
		if (lastHeal < pre)
		{
			lastHeal = pre;
			RoleRunLogic.m_pIns.HealHP (1);
		}
	}

	public void Reset()
	{
	}

}
