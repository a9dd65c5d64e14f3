/*
 * Opens the link ID of whichever TextMeshPro link the user clicks as a URL.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(TMPro.TMP_Text))]
public class LinkOpener : MonoBehaviour, IPointerClickHandler
{
  public void OnPointerClick(PointerEventData eventData)
  {
    TMPro.TMP_Text text = GetComponent<TMPro.TMP_Text>();
    int link = TMPro.TMP_TextUtilities.FindIntersectingLink(text, eventData.position, null);
    // A result of -1 means the click hit no link, so clicks on plain text do nothing.
    if (link != -1)
      Application.OpenURL(text.textInfo.linkInfo[link].GetLinkID());
  }
}
