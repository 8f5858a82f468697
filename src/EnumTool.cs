using System;
using System.ComponentModel;

public static class EnumTool
{
    /// <summary>
    /// The member's [Description] text, or its name when it has none.
    /// </summary>
    public static string GetDesc(Enum _value)
    {
        DescriptionAttribute[] attrs = (DescriptionAttribute[])_value.GetType().GetField(_value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
        return attrs.Length > 0 ? attrs[0].Description : _value.ToString();
    }
}
