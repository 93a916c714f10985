// Stand-in for the SystemLanguagePlugin native plugin (the device language): it reads the engine stand-in's Application.systemLanguage.
using UnityEngine;

/// <summary>
/// Tells the device language.
/// </summary>
public static class SystemLanguagePlugin {

	public enum LanguageId {
		Japanese,
		English,
		Other,
	}

	public static LanguageId GetCurrentLanguageId(){
		switch (Application.systemLanguage){
			case SystemLanguage.Japanese:	return LanguageId.Japanese;
			case SystemLanguage.English:	return LanguageId.English;
			default:						return LanguageId.Other;
		}
	}
}
