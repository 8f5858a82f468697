/*
 * Loads the asset, splits it into lines and the header into names, then builds one T per non-blank
 * line by handing each heading and cell to setMember, which finds a public field or else a
 * property of that name and stores the cell once convert has turned the text into that member's
 * type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads a CSV text asset whose first row names the columns into a list of T, one per row, each
/// column going to the public field or property of that name.
/// </summary>
public static class CSVTools
{
    public static IList<T> LoadAndAnalyse<T>(string _resourcePath) where T : new()
    {
        TextAsset textAsset = Resources.Load<TextAsset>(_resourcePath);
        // Removing carriage returns first lets Windows line ends split like plain ones.
        string[] lines = textAsset.text.Replace("\r", string.Empty).Split('\n');
        string[] heads = lines[0].Split(',');
        IList<T> lst = new List<T>();
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim().Length == 0)
            {
                continue;
            }
            string[] cells = lines[i].Split(',');
            T row = new T();
            // Stops at the shorter of header and row, so members past a short row keep their
            // defaults and cells past the header are dropped.
            for (int j = 0; j < heads.Length && j < cells.Length; j++)
            {
                setMember(row, heads[j].Trim(), cells[j].Trim());
            }
            lst.Add(row);
        }
        Resources.UnloadAsset(textAsset);
        return lst;
    }

    private static void setMember(object _row, string _name, string _value)
    {
        FieldInfo field = _row.GetType().GetField(_name);
        if (field != null)
        {
            field.SetValue(_row, convert(_value, field.FieldType));
            return;
        }
        // A heading that matches no field or property is ignored.
        PropertyInfo property = _row.GetType().GetProperty(_name);
        if (property != null)
        {
            property.SetValue(_row, convert(_value, property.PropertyType));
        }
    }

    private static object convert(string _value, Type _type)
    {
        if (_type.IsEnum)
        {
            return Enum.Parse(_type, _value);
        }
        return Convert.ChangeType(_value, _type, System.Globalization.CultureInfo.InvariantCulture);
    }
}
