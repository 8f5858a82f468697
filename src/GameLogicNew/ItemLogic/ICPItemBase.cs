/*
 * Box item that, when begun, asks the shared item manager for a randomly picked item type.
 */
using UnityEngine;

namespace GameLogicNew.ItemLogic
{
    public class ICPItemBase : ItemBase
    {
        public ICPItemBase(int _type, float _effectValue) : base(_type, _effectValue) {}
    }

    public class ICPBoxFever : ICPItemBase
    {
        public ICPBoxFever(float _effectValue) : base(ItemType.ICPBoxFever, _effectValue) { }

        public override void BeginItem()
        {
            // Unity's integer Random.Range excludes the upper bound, so tRand is 100, 101 or 102
            // and the count is 1 or 2.
            int tRand = UnityEngine.Random.Range(100, 103);
            ItemClassManager.m_pIns.GetItem(tRand, UnityEngine.Random.Range(1, 3), true);
            Debug.LogError("!!!!!!!!!!!!!!!!!tRand = " + tRand);
        }

        public override void EndItem() { }
    }
}
