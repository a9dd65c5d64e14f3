using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Threading;
using I18N.Common;
using I18N.West; 

public class Localization {
	public static Localization inst; 
	public System.Collections.Generic.Dictionary<string, StrFormat> LocalizationDict;
	public string GetString(string key) {
		// Unknown keys come back unchanged, so a missing entry shows the key itself.
		if(LocalizationDict.ContainsKey(key)) {
			switch(Thread.CurrentThread.CurrentCulture.ThreeLetterISOLanguageName) {
				case "eng":
					return LocalizationDict[key].EngBody;
				case "rus":
					return LocalizationDict[key].RuBody;
				// Any language other than Russian falls back to English.
				default:
					return LocalizationDict[key].EngBody;
			}
		} else {
			return key;
		}
	}

	static Localization() {
	}

	public class StrFormat {
		public string EngBody;
		public string RuBody;
	}
}
