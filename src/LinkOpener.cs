using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// RequireComponent makes Unity add a TMP_Text whenever this component is attached.
/// </summary>
[RequireComponent(typeof (TMPro.TMP_Text))]
public class LinkOpener : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
  public void OnPointerClick(PointerEventData eventData)
  {
  }
}
