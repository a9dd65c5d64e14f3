// Stand-ins for Unity's UI packages: uGUI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems) and
// TextMeshPro (TMPro). Nothing is drawn; TMP_TextUtilities is a plain stand-in for the text renderer, where the
// pointer's x counts the characters of the text with its tags removed.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public RectTransform rectTransform => (RectTransform)transform;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData
	{
		public Vector2 position;
	}
}

namespace TMPro
{
	public class TMP_LinkInfo
	{
		internal string id;
		internal int first, length;
		public string GetLinkID() => id;
	}

	public class TMP_TextInfo
	{
		public TMP_LinkInfo[] linkInfo;
	}

	public class TMP_Text : MonoBehaviour
	{
		public string text;
		public Color color = Color.white;

		// The links of `<link="id">…</link>`, with the places of their characters in the text shown.
		public TMP_TextInfo textInfo
		{
			get
			{
				var links = new List<TMP_LinkInfo>();
				int shown = 0;
				foreach (Match m in Regex.Matches(text ?? "", "<link=\"(.*?)\">|(</link>)|<.*?>|[^<]+"))
					if (m.Groups[1].Success) links.Add(new TMP_LinkInfo { id = m.Groups[1].Value, first = shown });
					else if (m.Groups[2].Success) links.Last().length = shown - links.Last().first;
					else if (m.Value[0] != '<') shown += m.Length;
				return new TMP_TextInfo { linkInfo = links.ToArray() };
			}
		}
	}

	public class TextMeshProUGUI : TMP_Text { }

	public static class TMP_TextUtilities
	{
		public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera) =>
			System.Array.FindIndex(text.textInfo.linkInfo, l => position.x >= l.first && position.x < l.first + l.length);
	}
}
