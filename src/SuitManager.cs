using System.Collections.Generic;

/// <summary>
/// The heroes' suits: which are unlocked (saved as flags, the first suit always), which one each
/// hero wears (saved) and which one the character panel previews.
/// </summary>
public class SuitManager : Singleton<SuitManager>
{
    public class HeroSuitInfo
    {
        private readonly int hero;

        public HeroSuitInfo(int _hero)
        {
            hero = _hero;
            PreviewSuit = DressedSuit;
        }

        public CLOTH_INDEX_TYPE UnlockedSuits
        {
            get { return (CLOTH_INDEX_TYPE)LocalInfoLogic.m_pIns.GetInt("SuitUnlock_" + hero, (int)CLOTH_INDEX_TYPE.FIRST); }
            set { LocalInfoLogic.m_pIns.SetInt("SuitUnlock_" + hero, (int)value); }
        }

        public CLOTH_INDEX_TYPE DressedSuit
        {
            get { return (CLOTH_INDEX_TYPE)LocalInfoLogic.m_pIns.GetInt("SuitDress_" + hero, (int)CLOTH_INDEX_TYPE.FIRST); }
            private set { LocalInfoLogic.m_pIns.SetInt("SuitDress_" + hero, (int)value); }
        }

        /// <summary>
        /// The suit last looked at, locked or not.
        /// </summary>
        public CLOTH_INDEX_TYPE PreviewSuit { get; private set; }

        /// <summary>
        /// Previews the suit; an unlocked one is also worn from now on.
        /// </summary>
        public void DressOneSuit(CLOTH_INDEX_TYPE _suit)
        {
            PreviewSuit = _suit;
            if ((UnlockedSuits & _suit) == _suit)
            {
                DressedSuit = _suit;
            }
        }
    }

    private readonly IDictionary<int, HeroSuitInfo> heroSuitMap = new Dictionary<int, HeroSuitInfo>();

    public HeroSuitInfo GetHeroSuitInfo(int _hero)
    {
        if (!heroSuitMap.ContainsKey(_hero))
        {
            heroSuitMap[_hero] = new HeroSuitInfo(_hero);
        }
        return heroSuitMap[_hero];
    }

    public CLOTH_INDEX_TYPE PreviewSuit(int _hero)
    {
        return GetHeroSuitInfo(_hero).PreviewSuit;
    }

    public bool SuitIsUnlock(int _hero, CLOTH_INDEX_TYPE _suit)
    {
        return (GetHeroSuitInfo(_hero).UnlockedSuits & _suit) == _suit;
    }

    /// <summary>
    /// Whether the suit of a cloth chip is unlocked.
    /// </summary>
    public bool SuitIsUnlock(ChipType _clothType)
    {
        Cloth cloth = Singleton<ClothInfo>.Instance.GetClothInfo(_clothType);
        return SuitIsUnlock(cloth.Hero, cloth.Suit);
    }

    /// <summary>
    /// The hero a cloth chip dresses.
    /// </summary>
    public int GetRoleTypeBySuitType(ChipType _clothType)
    {
        return Singleton<ClothInfo>.Instance.GetClothInfo(_clothType).Hero;
    }

    /// <summary>
    /// Unlocks the suit and, with _dress, puts it on the hero.
    /// </summary>
    public void UnlockOneSuit(int _hero, CLOTH_INDEX_TYPE _suit, bool _dress = true)
    {
        HeroSuitInfo info = GetHeroSuitInfo(_hero);
        info.UnlockedSuits |= _suit;
        if (_dress)
        {
            info.DressOneSuit(_suit);
        }
    }
}
