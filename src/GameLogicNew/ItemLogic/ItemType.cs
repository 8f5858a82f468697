using System.Reflection;

namespace GameLogicNew.ItemLogic
{
    /// <summary>
    /// Item type numbers: 1xx begin items (IB), 2xx items bought for a run (IP), 3xx items picked
    /// up in a run (ICP).
    /// </summary>
    public static class ItemType
    {
        public const int IBDash = 100;
        public const int IBMoreHP = 101;
        public const int IBPlane = 102;

        public const int IPDash = 200;
        public const int IPShield = 201;
        public const int IPHealHP = 202;

        public const int ICPDash = 300;
        public const int ICPJump = 301;
        public const int ICPLightning = 302;
        public const int ICPLottery = 303;
        public const int ICPMagnet = 304;
        public const int ICPPlane = 305;
        public const int ICPShield = 306;
        public const int ICPTitanDrug = 307;
        public const int ICPBoxFever = 308;

        /// <summary>
        /// The constant's name, e.g. "IBDash" for 100; empty for an unknown type.
        /// </summary>
        public static string GetNameByType(int _type)
        {
            foreach (FieldInfo field in typeof(ItemType).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if ((int)field.GetValue(null) == _type)
                {
                    return field.Name;
                }
            }
            return string.Empty;
        }
    }
}
