/*
 * Holds one popup window's image, texts and OK button. Setting Style copies the style's sprites
 * and colours onto them, and the button sprite goes onto the button's own Image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PolicyPopup
{
  public class PolicyWindow : MonoBehaviour
  {
    public Image windowImage;
    public TMPro.TMP_Text headerText;
    public TMPro.TMP_Text mainText;
    public Button okButton;
    public TMPro.TMP_Text okText;

    public PolicyViewStyle Style
    {
      set
      {
        this.windowImage.sprite = value.windowImageSprite;
        this.headerText.color = value.headerTextColor;
        this.mainText.color = value.mainTextColor;
        this.okButton.GetComponent<Image>().sprite = value.okButtonSprite;
        this.okText.color = value.okTextColor;
      }
    }
  }
}
