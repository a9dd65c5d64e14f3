using CymeFen;
using System.Collections.Generic;
using UnityEngine;

namespace PolicyPopup
{
  public class PolicyManager : MonoBehaviour
  {
    /// <summary>
    /// Must match the literal key that IsPolicyAccepted reads and writes in PlayerPrefs.
    /// </summary>
    public const string PREFS_KEY = "PrivacyPolicyAccepted";
    public DTextSource textSource;
    public PolicyView view;
    public string urlLink;
    public bool showOnIos;
    [Header("Styling")]
    public List<PolicyViewStyle> styles;
    private bool? m_isPolicyAccepted;

    private bool IsPolicyAccepted
    {
      get
      {
        // PlayerPrefs is read only once; later reads return the cached value.
        if (!this.m_isPolicyAccepted.HasValue)
        {
          if (!PlayerPrefs.HasKey("PrivacyPolicyAccepted"))
          {
            // With no stored key, the setter writes 0, so the key exists from then on.
            this.IsPolicyAccepted = false;
            return false;
          }
          // Any stored value other than 1 counts as not accepted.
          this.m_isPolicyAccepted = new bool?(PlayerPrefs.GetInt("PrivacyPolicyAccepted", 0) == 1);
        }
        return this.m_isPolicyAccepted.Value;
      }
      set
      {
        this.m_isPolicyAccepted = new bool?(value);
        // PlayerPrefs has no bool type, so acceptance is stored as 1 and refusal as 0.
        PlayerPrefs.SetInt("PrivacyPolicyAccepted", value ? 1 : 0);
      }
    }

    private void TryLoadNextScene()
    {
    }

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void AcceptPolicy() => this.IsPolicyAccepted = true;

    private void QuitApplication()
    {
    }
  }
}
