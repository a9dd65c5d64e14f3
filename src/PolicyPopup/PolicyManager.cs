/*
 * Gates the game behind a privacy-policy popup. On start it skips straight to the next scene by
 * build index if acceptance was stored earlier, or on iOS when showOnIos is off. Otherwise it sets
 * up the view with a randomly chosen style and waits for its accept event, which stores acceptance
 * and then loads the next scene. Escape quits the application at any time.
 */
using CymeFen;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace PolicyPopup
{
  public class PolicyManager : MonoBehaviour
  {
    /// <summary>
    /// The PlayerPrefs key that IsPolicyAccepted reads and writes.
    /// </summary>
    public const string PREFS_KEY = "PrivacyPolicyAccepted";
    public DTextSource textSource;
    public PolicyView view;
    public string urlLink;
    public bool showOnIos;
    [Header("Styling")]
    public List<PolicyViewStyle> styles;
    /// <summary>
    /// Caches the PlayerPrefs value so that later reads skip the prefs lookup; null means it has
    /// not been read yet.
    /// </summary>
    private bool? m_isPolicyAccepted;

    private bool IsPolicyAccepted
    {
      get
      {
        if (!this.m_isPolicyAccepted.HasValue)
        {
          if (!PlayerPrefs.HasKey(PREFS_KEY))
          {
            // On a first run with no key, this writes 0 through the setter, so the key exists and
            // the cache holds false.
            this.IsPolicyAccepted = false;
            return false;
          }
          this.m_isPolicyAccepted = PlayerPrefs.GetInt(PREFS_KEY, 0) == 1;
        }
        return this.m_isPolicyAccepted.Value;
      }
      set
      {
        this.m_isPolicyAccepted = value;
        PlayerPrefs.SetInt(PREFS_KEY, value ? 1 : 0);
      }
    }

    private void TryLoadNextScene()
    {
      int nextScene = SceneManager.GetActiveScene().buildIndex + 1;
      // In the last scene of the build this does nothing, so the popup stays on screen.
      if (nextScene < SceneManager.sceneCountInBuildSettings)
        SceneManager.LoadScene(nextScene);
    }

    private void Awake()
    {
    }

    private void Start()
    {
      // && binds tighter than ||, so the iOS check only skips the popup when both the platform
      // matches and showOnIos is false.
      if (this.IsPolicyAccepted || Application.platform == RuntimePlatform.IPhonePlayer && !this.showOnIos)
      {
        this.TryLoadNextScene();
        return;
      }
      PolicyViewOrientation orientation = Screen.width > Screen.height ? PolicyViewOrientation.Landscape : PolicyViewOrientation.Portrait;
      // The int overload excludes its upper bound, so any entry of styles can be picked; styles
      // must hold at least one entry.
      PolicyViewStyle style = this.styles[Random.Range(0, this.styles.Count)];
      this.view.Init(orientation, style, this.urlLink, this.textSource);
      // The view's OK button invokes this delegate, so accepting persists the choice before the
      // scene changes.
      this.view.OnUserAcceptsPolicy += () =>
      {
        this.AcceptPolicy();
        this.TryLoadNextScene();
      };
    }

    private void Update()
    {
      if (Input.GetKeyDown(KeyCode.Escape))
        this.QuitApplication();
    }

    private void AcceptPolicy() => this.IsPolicyAccepted = true;

    private void QuitApplication()
    {
      Application.Quit();
    }
  }
}
