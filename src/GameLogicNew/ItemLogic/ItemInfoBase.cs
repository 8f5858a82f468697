/*
 * Holds per-level item data, plus extension methods that scan a dictionary's integer keys for the
 * largest or smallest.
 */
using UnityEngine;
using System.Collections;

namespace GameLogicNew.ItemLogic
{
    public class ItemInfoBase
    {
        /// <summary>
        /// The array reference is stored as given, so later changes to it show through
        /// UpgradeCurrency.
        /// </summary>
        public ItemInfoBase(int _level, CurrencyTypeValuePair[] _upgradeCurrency, float _effectValue)
        {
            Level = _level;
            UpgradeCurrency = _upgradeCurrency;
            EffectValue = _effectValue;
        }

        public int Level { get; private set; }
        public CurrencyTypeValuePair[] UpgradeCurrency { get; private set; }
        public float EffectValue { get; private set; }
    }

    public static class ExMethod 
    {
        /// <summary>
        /// An empty dictionary yields int.MinValue.
        /// </summary>
        public static int GetMaxKey<T>(this System.Collections.Generic.IDictionary<int, T> dic) 
        {
            int tMax = int.MinValue;
            foreach (var item in dic) 
            {
                if (item.Key > tMax)
                    tMax = item.Key;
            }

            return tMax;

        }

        /// <summary>
        /// Keys {3, 1, 5} give 1; an empty dictionary yields int.MaxValue.
        /// </summary>
        public static int GetMinKey<T>(this System.Collections.Generic.IDictionary<int, T> dic)
        {
            int tMin = int.MaxValue;
            foreach (var item in dic)
            {
                if (item.Key <= tMin)
                    tMin = item.Key;
            }

            return tMin;
        }
    }
}
