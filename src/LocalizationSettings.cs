using UnityEngine;
using System;

public enum LanguageCode
{
    EN, // English (builtin)
    DE, // German
    FR, // French
    CN, // Chinese
    PT, // Portuguese
   	IT, // Italian
}

// The settings to use for the Localization
[System.Serializable()]
public class LocalizationSettings : ScriptableObject
{
   
   	// The titles of the sheets to use for localization
   	public string[] sheetTitles;

   // Sets whether the system language should be used on startup (or the defaultLanguage setting)
   public bool useSystemLanguagePerDefault = true;
   
   // The default language to use when system language can not be determined or when the system language is not supported
   public string defaultLangCode = "EN";


   
   public static LanguageCode GetLanguageEnum(string langCode)
   {
   	// A null langCode throws here; matching is case-insensitive because the enum names are upper
   	// case.
   	langCode = langCode.ToUpper();
   	foreach (LanguageCode code in System.Enum.GetValues(typeof(LanguageCode)))
   	{
   		// Compares the enum member's name, so "de" matches DE.
   		if(code+"" == langCode)
   		return code;
   	}
   	// Unknown codes fall back to EN, not to defaultLangCode.
   	Debug.LogError("ERORR: There is no language: ["+langCode+"]");
   	return LanguageCode.EN;
   }
   
}
