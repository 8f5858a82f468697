using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The game's extension helpers for strings, XML, dictionaries and widgets.
/// </summary>
public static class ExMethod
{
    private const int IntKey = 0x5D3A7C19;

    /// <summary>
    /// "GOLD:1000;GEM:20;" gives GOLD 1000 and GEM 20; empty parts are skipped.
    /// </summary>
    public static CurrencyTypeValuePair[] Conver2CurrencyTypeValuePairArr(this string _str)
    {
        List<CurrencyTypeValuePair> lst = new List<CurrencyTypeValuePair>();
        foreach (string item in _str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] pair = item.Split(':');
            lst.Add(new CurrencyTypeValuePair(pair[0].Convert2EnumType<CURRENCY_TYPE>(), int.Parse(pair[1])));
        }
        return lst.ToArray();
    }

    /// <summary>
    /// Takes the member's name or its number.
    /// </summary>
    public static T Convert2EnumType<T>(this string _str)
    {
        return (T)Enum.Parse(typeof(T), _str.Trim());
    }

    public static string GetAttributeValue(this XmlElement _element, string _name, string _defaultValue)
    {
        return _element.HasAttribute(_name) ? _element.GetAttribute(_name) : _defaultValue;
    }

    /// <summary>
    /// The value of the lowest key above _key, the keys being thresholds: with {10: 0, 20: 1},
    /// 9 gives 0 and 10 gives 1; -1 past the last threshold.
    /// </summary>
    public static int GetResultByKey(this IDictionary<int, int> _map, int _key)
    {
        foreach (int threshold in new SortedSet<int>(_map.Keys))
        {
            if (_key < threshold)
            {
                return _map[threshold];
            }
        }
        return -1;
    }

    public static V GetValueByKey<K, V>(this IDictionary<K, V> _map, K _key, V _defaultValue = default(V))
    {
        V value;
        return _map.TryGetValue(_key, out value) ? value : _defaultValue;
    }

    /// <summary>
    /// Keeps a number in memory in a form that is not its plain value; IntDecry gives it back.
    /// </summary>
    public static int IntEncry(this int _value)
    {
        return _value ^ IntKey;
    }

    public static int IntDecry(this int _value)
    {
        return _value ^ IntKey;
    }

    public static void SetText(this UILabel _label, object _value)
    {
        _label.text = Convert.ToString(_value);
    }

    /// <summary>
    /// The suit's number from 1: FIRST is 1, SECOND 2, THIRD 3.
    /// </summary>
    public static int GetSuitIndex(CLOTH_INDEX_TYPE _suit)
    {
        int index = 1;
        for (int flag = (int)_suit; flag > 1; flag >>= 1)
        {
            index++;
        }
        return index;
    }

    /// <summary>
    /// The depth range the camera sees, from _near to _far.
    /// </summary>
    public static void SetViewArea(this Camera _camera, float _near, int _far)
    {
        _camera.nearClipPlane = _near;
        _camera.farClipPlane = _far;
    }

    /// <summary>
    /// Whether the player has the amount of that currency.
    /// </summary>
    public static bool IsCurrencyEnoughNoPop(this IDictionary<CURRENCY_TYPE, CurrencyTypeValuePair> _map, CurrencyTypeValuePair _need)
    {
        return _map[_need.CurrencyType].CurrencyValue >= _need.CurrencyValue;
    }

    /// <summary>
    /// The same, popping the need-more tip when it is short.
    /// </summary>
    public static bool IsCurrencyEnough(this IDictionary<CURRENCY_TYPE, CurrencyTypeValuePair> _map, CurrencyTypeValuePair _need)
    {
        if (_map.IsCurrencyEnoughNoPop(_need))
        {
            return true;
        }
        PopPackageLogic.m_pIns.ShowNeedMoreCoinCandy(_need.CurrencyType, _need.CurrencyValue);
        return false;
    }

    /// <summary>
    /// Takes the amount from the player's currency.
    /// </summary>
    public static void UseCurrency(this IDictionary<CURRENCY_TYPE, CurrencyTypeValuePair> _map, CurrencyTypeValuePair _price)
    {
        _map[_price.CurrencyType].UseCurrency(_price.CurrencyValue);
    }
    /// <summary>
    /// Whether the player has every amount of the price; the need-more tip pops for the first one
    /// short.
    /// </summary>
    public static bool IsCurrencyEnough(this IDictionary<CURRENCY_TYPE, CurrencyTypeValuePair> _map, CurrencyTypeValuePair[] _need)
    {
        foreach (CurrencyTypeValuePair need in _need)
        {
            if (!_map.IsCurrencyEnough(need))
            {
                return false;
            }
        }
        return true;
    }

    public static void UseCurrency(this IDictionary<CURRENCY_TYPE, CurrencyTypeValuePair> _map, CurrencyTypeValuePair[] _price)
    {
        foreach (CurrencyTypeValuePair price in _price)
        {
            _map.UseCurrency(price);
        }
    }

    /// <summary>
    /// Switches the sprite to the atlas of that type (Resources/Atlas/&lt;type&gt;); NONE keeps its own.
    /// </summary>
    public static void SetAtlas(this UISprite _sprite, ATLAS_TYPE _atlas)
    {
        if (_atlas != ATLAS_TYPE.NONE)
        {
            _sprite.atlas = Resources.Load<UIAtlas>("Atlas/" + _atlas);
        }
    }

    /// <summary>
    /// Shows the sprite of that name from the atlas; _pixelPerfect makes the widget pixel-perfect.
    /// </summary>
    public static void SetSpriteDynamic(this UISprite _sprite, ATLAS_TYPE _atlas, string _name, bool _pixelPerfect)
    {
        _sprite.SetAtlas(_atlas);
        _sprite.spriteName = _name;
        if (_pixelPerfect)
        {
            _sprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// The same, pixel-perfect, with neither side longer than _maxSize (the shape kept).
    /// </summary>
    public static void SetSpriteDynamicMax(this UISprite _sprite, ATLAS_TYPE _atlas, string _name, int _maxSize)
    {
        _sprite.SetSpriteDynamic(_atlas, _name, true);
        int longer = Math.Max(_sprite.width, _sprite.height);
        if (longer > _maxSize)
        {
            _sprite.SetDimensions(_sprite.width * _maxSize / longer, _sprite.height * _maxSize / longer);
        }
    }
}
