using System.Collections.Generic;

/// <summary>
/// The skills from CSV/SkillConfig: the description (X stands for the skill's number), the number
/// and the hero level that unlocks it.
/// </summary>
public class SkillManager
{
    private static SkillManager _pIns = null;

    public static SkillManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new SkillManager();
            }
            return _pIns;
        }
    }

    public class SkillConfig
    {
        public SkillType Skill;
        public string SkillDesc;
        public int Num;
        public int UnlockLevel;
    }

    public IList<SkillConfig> SkillConfigLst { get; private set; }

    private SkillManager()
    {
        SkillConfigLst = CSVTools.LoadAndAnalyse<SkillConfig>("CSV/SkillConfig");
    }

    /// <summary>
    /// The skill's row, or null for a skill with none.
    /// </summary>
    public SkillConfig GetSkillConfig(SkillType _skill)
    {
        foreach (SkillConfig config in SkillConfigLst)
        {
            if (config.Skill == _skill)
            {
                return config;
            }
        }
        return null;
    }
}
