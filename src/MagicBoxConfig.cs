/*
 * Reads the magic box table from the XML/MagicBoxes resource when constructed and builds a
 * MagicBoxConfigInfo from it. Each Item element becomes a MagicBoxInfo keyed by its type. Each IU
 * child of an Item becomes a CurrencyNeedAdvance keyed by level. The root element's Name and Desc
 * go to the config itself.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

public class MagicBoxConfig
{
	public MagicBoxConfigInfo MBConfigInfo;

	public MagicBoxConfig()
	{
		this.loadXmlInfo();
	}

	private void loadXmlInfo()
	{
		TextAsset textAsset = (TextAsset)Resources.Load("XML/MagicBoxes");
		XmlDocument xmlDocument = new XmlDocument();
		// With no resolver, references to external resources in the XML are not fetched.
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(textAsset.text);
		IDictionary<MagicBoxType, MagicBoxInfo> dictionary = new Dictionary<MagicBoxType, MagicBoxInfo>();
		XmlNodeList xmlNodeList = xmlDocument.SelectNodes("MagicBoxes/Item");
		XmlElement xmlElement = null;
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			xmlElement = (XmlElement)xmlNodeList[i];
			MagicBoxInfo magicBoxInfo = new MagicBoxInfo(xmlElement.GetAttributeValue("IT", string.Empty), xmlElement.GetAttributeValue("Name", string.Empty), xmlElement.GetAttributeValue("Desc", string.Empty));
			IDictionary<int, CurrencyNeedAdvance> dictionary2 = new Dictionary<int, CurrencyNeedAdvance>();
			XmlNodeList xmlNodeList2 = xmlNodeList[i].SelectNodes("IU");
			XmlElement xmlElement2 = null;
			for (int j = 0; j < xmlNodeList2.Count; j++)
			{
				xmlElement2 = (XmlElement)xmlNodeList2[j];
				// LV and EV default to empty text, so a missing one makes parsing throw. EV is
				// parsed with the invariant culture, so a dot decimal works in any locale. A
				// missing PP or SP falls back to a fixed currency string.
				CurrencyNeedAdvance currencyNeedAdvance = new CurrencyNeedAdvance(int.Parse(xmlElement2.GetAttributeValue("LV", string.Empty)), xmlElement2.GetAttributeValue("UC", string.Empty).Conver2CurrencyTypeValuePairArr(), xmlElement2.GetAttributeValue("PP", "GOLD:1000;GEM:20;").Conver2CurrencyTypeValuePairArr(), xmlElement2.GetAttributeValue("SP", "GOLD:1000;GEM:20;").Conver2CurrencyTypeValuePairArr(), float.Parse(xmlElement2.GetAttributeValue("EV", string.Empty), CultureInfo.InvariantCulture));
				// A repeated level within one item makes Add throw, as does a repeated item type
				// below.
				dictionary2.Add(currencyNeedAdvance.Level, currencyNeedAdvance);
			}
			magicBoxInfo.SetMap(dictionary2);
			dictionary.Add(magicBoxInfo.MBType, magicBoxInfo);
		}
		XmlNode xmlNode = xmlDocument.SelectSingleNode("MagicBoxes");
		XmlElement xmlElement3 = (XmlElement)xmlNode;
		this.MBConfigInfo = new MagicBoxConfigInfo(xmlElement3.GetAttributeValue("Name", string.Empty), xmlElement3.GetAttributeValue("Desc", string.Empty));
		this.MBConfigInfo.SetMBConfigMap(dictionary);
		// The asset is released once its text has been parsed.
		Resources.UnloadAsset(textAsset);
	}
}
