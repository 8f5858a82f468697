using System.Reflection;

namespace GameLogicNew.RoleLogicNew
{
    /// <summary>
    /// Hero type numbers, from 1; a hero's prefab is Prefabs/Hero/&lt;number&gt;.
    /// </summary>
    public static class HeroType
    {
        public const int BHSon = 1;
        public const int BHFather = 2;
        public const int BHMother = 3;
        public const int Panada = 4;
        public const int IronFaceMan = 5;

        /// <summary>
        /// The number of the constant with that name, e.g. 2 for "BHFather"; -1 for an unknown name.
        /// </summary>
        public static int GetTypeByName(string _name)
        {
            FieldInfo field = typeof(HeroType).GetField(_name, BindingFlags.Public | BindingFlags.Static);
            return field != null ? (int)field.GetValue(null) : -1;
        }
    }
}
