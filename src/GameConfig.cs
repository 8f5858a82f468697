/*
 * Keeps a language choice alongside the base music, sound and tutorial flags; each change to it
 * notifies subscribers, then saves its name under "LanguageType".
 */
using UnityEngine;

public class GameConfig : SimpleGameConfigBase
{

	private LANGUAGE_TYPE languageType;
	public System.Action<LANGUAGE_TYPE> OnLanguageTypeChange = (a) => { };

        public GameConfig(LANGUAGE_TYPE _languageType = LANGUAGE_TYPE.CHINESE, bool _musicState = false, bool _soundState = false, bool _tutorialState = false)
            : base(_musicState, _soundState, _tutorialState)
	{

		LanguageType = _languageType;
	   
		
	}


	public LANGUAGE_TYPE LanguageType
	{
		get { return languageType; }
		private set
		{
			// Setting the same value again fires nothing, so in the constructor a language equal
			// to the enum's default is neither announced nor saved.
			if (languageType != value)
			{
				languageType = value;
    
				OnLanguageTypeChange(value);
				LocalInfoLogic.m_pIns.SetString("LanguageType",value.ToString());
    
			}
		}
	}

    public void SetLanguageType(LANGUAGE_TYPE _lenguageType)
    {
        LanguageType = _lenguageType;

    }
    






}
