using CymeFen;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PolicyPopup
{
  public class PolicyView : MonoBehaviour
  {
    protected const string DEFAULT_LANGUAGE_CODE = "EN";
    /// <summary>
    /// Maps Unity SystemLanguage values to language codes like the default "EN".
    /// </summary>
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
    }

    private void Update()
    {
    }
  }
}
