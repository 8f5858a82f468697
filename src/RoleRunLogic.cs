using UnityEngine;

/// <summary>
/// The running hero: what the current run has done so far.
/// </summary>
public class RoleRunLogic : MonoBehaviour
{
    public static RoleRunLogic m_pIns;

    public class StatisticsInfo
    {
        /// <summary>
        /// How far the hero has run.
        /// </summary>
        public float Length;
    }

    public StatisticsInfo CurStatisticsInfo = new StatisticsInfo();

    /// <summary>
    /// The hero's model; set by the start.
    /// </summary>
    public ModelLogic ModelLogicObj;

    /// <summary>
    /// The hero's hit points in this run.
    /// </summary>
    public int CurHP;

    public void HealHP(int _hp)
    {
        CurHP += _hp;
    }

    void Awake()
    {
        m_pIns = this;
    }
}
