/*
 * Fills UI Text and TextMeshPro labels with localized strings: the component holds inspector-set
 * arrays of key/label pairs, and each pair looks up its key through DLocalizationManager.Instance
 * and writes the result into its label.
 */
using UnityEngine; using UnityEngine.UI;
namespace CymeFen {
	public class GUILocalizationTool:MonoBehaviour {
		[SerializeField]
		private LocalizedText[] localizedTexts;
		[SerializeField]
		private LocalizedTextMP[] localizedTextMPs;

		/// <summary>
		/// Localization runs only once, from Start, so labels keep their text if the language
		/// changes afterwards.
		/// </summary>
		private void Start() { Localize(); }
		private void Localize() {
			foreach(var localized in localizedTexts) localized.Localize();
			foreach(var localized in localizedTextMPs) localized.Localize();
		}
	}
	[System.Serializable]
	public abstract class Localized {
		public string key;
		public abstract void Localize();
	}
	[System.Serializable]
	public class LocalizedText:Localized {
		public Text text;

		public override void Localize() { text.text = DLocalizationManager.Instance.GetText(key); }
	}
	[System.Serializable]
	public class LocalizedTextMP:Localized {
		public TMPro.TextMeshProUGUI text;

		public override void Localize() { text.text = DLocalizationManager.Instance.GetText(key); }
	}
}
