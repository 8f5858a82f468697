/*
 * Looks up suit texture paths in a table loaded from CSV/SuitResourcesPath on first access and
 * kept for the instance's lifetime.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using GameLogicNew;
using RoleLogicNew = GameLogicNew.RoleLogicNew;
using LitJson;

public class SuitResourceManager
{
	private IList<SuitResourcePath> suitResourceLst = null;

	private SuitResourceManager()
	{
	}

	public IList<SuitResourcePath> SuitResourceLst
	{
		get
		{
			if (null == suitResourceLst)
			{
				suitResourceLst = CSVTools.LoadAndAnalyse<SuitResourcePath>("CSV/SuitResourcesPath");
			}
			return suitResourceLst;
		}
	}

	/// <summary>
	/// Returns the first row whose role name resolves to the role type and whose suit index
	/// matches, or null when none does.
	/// </summary>
	public SuitResourcePath GetSuitResourceInfo(int _roleType,int _suitIndex)
	{
		SuitResourcePath suitResName=null;
		for(int i=0;i<SuitResourceLst.Count;i++)
		{
			if (RoleLogicNew.HeroType.GetTypeByName(SuitResourceLst[i].RoleTypeName) == _roleType && SuitResourceLst[i].SuitIndex == _suitIndex)
			{
				suitResName = SuitResourceLst[i];
				break;
			}
		}
		return suitResName;
	}

	public string GetTexName(int _roleType,int _suitIndex)
	{
		// Trims the line-ending characters left on the CSV field. With no matching row the lookup
		// returns null, so this call throws.
		return GetSuitResourceInfo(_roleType,_suitIndex).TexPath.TrimEnd('\r', '\n');
	}


}
