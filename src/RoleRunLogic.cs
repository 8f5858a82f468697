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

    void Awake()
    {
        m_pIns = this;
    }
}
