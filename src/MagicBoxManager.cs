using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the magic box table and which box is active. The active box's buff comes from the table
/// row of the common box level.
/// </summary>
public class MagicBoxManager : MonoBehaviour
{
    public static MagicBoxManager m_pIns;

    public MagicBoxConfig MBConfig { get; private set; }

    public MagicBoxRunningData MBRunningData { get; private set; }

    void Awake()
    {
        m_pIns = this;
        MBConfig = new MagicBoxConfig();
        MBRunningData = new MagicBoxRunningData();
    }

    /// <summary>
    /// The EV of the box at the common level; past the table's last level the last row counts.
    /// </summary>
    public float GetEffectValue(MagicBoxType _type)
    {
        IDictionary<int, CurrencyNeedAdvance> map = MBConfig.MBConfigInfo.MBConfigMap[_type].Map;
        return map[System.Math.Min(MBRunningData.CommonCurLevel, GameLogicNew.ItemLogic.ExMethod.GetMaxKey(map))].EV;
    }

    /// <summary>
    /// Activates one box of the table, drawn at random.
    /// </summary>
    public void RandomMB()
    {
        List<MagicBoxType> types = new List<MagicBoxType>(MBConfig.MBConfigInfo.MBConfigMap.Keys);
        MagicBoxType type = types[Random.Range(0, types.Count)];
        MBRunningData.ActiveMBType((int)type);
        Debug.Log("Magic box active: " + type);
    }

    private GameObject magicBoxEffect;

    /// <summary>
    /// The effect that shows, from now on, while a box is active.
    /// </summary>
    public void SetMagicBoxEffect(GameObject _effect)
    {
        magicBoxEffect = _effect;
        MBRunningData.OnActiveMBChangeEvent += (_type) => ShowSetting();
        ShowSetting();
    }

    public void ShowSetting()
    {
        magicBoxEffect.SetActive(MBRunningData.CurActiveMB != -1);
    }

    public void Invoke_RandomMB()
    {
        RandomMB();
    }

    public void Reset()
    {
        MBRunningData.Reset();
    }
}
