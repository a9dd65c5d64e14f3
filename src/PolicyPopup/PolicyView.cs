/*
 * Fills in and fades in the policy popup. Init activates the landscape or portrait window and
 * hides the other, then applies the style. It fetches the header, body and button texts by key
 * from the text source and appends the URL as a coloured TextMeshPro link. It also wires the OK
 * button to OnUserAcceptsPolicy. Update then raises the transition canvas alpha from zero toward
 * one.
 */
using CymeFen;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PolicyPopup
{
  public class PolicyView : MonoBehaviour
  {
    protected const string DEFAULT_LANGUAGE_CODE = "EN";
    protected readonly Dictionary<SystemLanguage, string> _SystemLanguagesToCodes;
    private string language;
    [Header("Windows")]
    public PolicyWindow windowLandscape;
    public PolicyWindow windowPortrait;
    public Action OnUserAcceptsPolicy;
    private PolicyWindow window;
    public CanvasGroup transitionCanvas;
    public float transitionsDuration;

    public void Init(
      PolicyViewOrientation orientation,
      PolicyViewStyle viewStyle,
      string urlLink,
      DTextSource textSource)
    {
      this.window = orientation == PolicyViewOrientation.Landscape ? this.windowLandscape : this.windowPortrait;
      this.windowLandscape.gameObject.SetActive(this.window == this.windowLandscape);
      this.windowPortrait.gameObject.SetActive(this.window == this.windowPortrait);
      this.window.Style = viewStyle;
      this.window.headerText.text = textSource.GetText("policy_header");
      // For a URL u, the body ends with a link tag whose ID and visible text are both u, tinted
      // with the style's hypertext colour.
      this.window.mainText.text = textSource.GetText("policy_text") + " <color=#" + SFun.ColorToHex(viewStyle.hypertextColor) + "><link=\"" + urlLink + "\">" + urlLink + "</link></color>";
      this.window.okText.text = textSource.GetText("policy_ok");
      this.window.okButton.onClick.AddListener(() => this.OnUserAcceptsPolicy?.Invoke());
      this.transitionCanvas.alpha = 0.0f;
    }

    private void Update()
    {
      // The fade is linear: with transitionsDuration 0.5, alpha reaches 1 after half a second, and
      // Min then holds it at 1.
      this.transitionCanvas.alpha = Mathf.Min(1f, this.transitionCanvas.alpha + Time.deltaTime / this.transitionsDuration);
    }
  }
}
