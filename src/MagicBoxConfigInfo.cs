/*
 * Holds the magic box table's name, its description, and the per-type box map that MagicBoxConfig
 * supplies after construction.
 */
using System.Collections.Generic;

public class MagicBoxConfigInfo
{
	public IDictionary<MagicBoxType, MagicBoxInfo> MBConfigMap;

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

	public MagicBoxConfigInfo(string _name, string _desc)
	{
		this.Name = _name;
		this.Desc = _desc;
	}

	public void SetMBConfigMap(IDictionary<MagicBoxType, MagicBoxInfo> _map)
	{
		this.MBConfigMap = _map;
	}
}
