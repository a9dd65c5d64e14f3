/*
 * Asset holding the sprites and colors for a popup's window, header, body text, hyperlinks and OK
 * button.
 */
using UnityEngine;
namespace PolicyPopup {
	public class PolicyViewStyle:ScriptableObject {
		public Sprite windowImageSprite;
		public Color headerTextColor;
		public Color mainTextColor;
		public Color hypertextColor;
		public Sprite okButtonSprite;
		public Color okTextColor;
	}
}
