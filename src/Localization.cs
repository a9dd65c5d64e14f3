/*
 * Loads the tab-separated Localization resource once, in the static constructor, into a table of
 * English and Russian strings per key, and serves the one matching the current thread culture.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Threading;
using I18N.Common;
using I18N.West; 

public class Localization {
	public static Localization inst; 
	public Dictionary<string, StrFormat> LocalizationDict;
	public string GetString(string key) {
		if(LocalizationDict.ContainsKey(key)) {
			// Russian is returned only for "rus"; "eng" and every other language get the English
			// body.
			switch(Thread.CurrentThread.CurrentCulture.ThreeLetterISOLanguageName) {
				case "eng":
					return LocalizationDict[key].EngBody;
				case "rus":
					return LocalizationDict[key].RuBody;
				default:
					return LocalizationDict[key].EngBody;
			}
		} else {
			return key;
		}
	}

	static Localization() {
		inst = new Localization();
		inst.LocalizationDict = new Dictionary<string, StrFormat>();
		// One key a line: key, tab, English text, tab, Russian text.
		foreach(string line in Resources.Load<TextAsset>("Localization").text.Split('\n')) {
			string[] parts = line.TrimEnd('\r').Split('\t');
			// Lines without exactly three fields, such as blank ones, are skipped; a repeated key
			// keeps its last line.
			if(parts.Length == 3)
				inst.LocalizationDict[parts[0]] = new StrFormat { EngBody = parts[1], RuBody = parts[2] };
		}
	}

	public class StrFormat {
		public string EngBody;
		public string RuBody;
	}
}
