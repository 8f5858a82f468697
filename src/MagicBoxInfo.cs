/*
 * Describes one magic box type with its name, its description and a map from level to
 * CurrencyNeedAdvance costs; the type is given either directly or as a name converted to the enum.
 */
using System.Collections.Generic;

public class MagicBoxInfo
{
	public IDictionary<int, CurrencyNeedAdvance> Map;

	public MagicBoxType MBType
	{
		get;
		private set;
	}

	public string Name
	{
		get;
		private set;
	}

	public string Desc
	{
		get;
		private set;
	}

	public MagicBoxInfo(MagicBoxType _mbType, string _name, string _desc)
	{
		this.MBType = _mbType;
		this.Name = _name;
		this.Desc = _desc;
	}

	public MagicBoxInfo(string _mbTypeName, string _name, string _desc)
	{
		this.MBType = _mbTypeName.Convert2EnumType<MagicBoxType>();
		this.Name = _name;
		this.Desc = _desc;
	}

	public void SetMap(IDictionary<int, CurrencyNeedAdvance> _map)
	{
		this.Map = _map;
	}
}
