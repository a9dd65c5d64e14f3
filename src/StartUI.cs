/*
 * Wires the start menu's play, more-games and policy buttons to their actions in Start. Play sets
 * Game.itemIndex to 1 and loads the scene named "Game".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class StartUI : MonoBehaviour
{
  public Button playButton;
  public Button moreGamesButton;
  public Button policyButton;

  private void Start()
  {
    this.playButton.onClick.AddListener(() => StartGame());
    this.moreGamesButton.onClick.AddListener(() => Application.OpenURL("6597468136283326708"));
    this.policyButton.onClick.AddListener(() => Application.OpenURL("https://policy.example/privacy"));
  }

  private void Update()
  {
  }

  /// <summary>
  /// Because it is static, it can be called without a StartUI instance.
  /// </summary>
  public static void StartGame()
  {
    Game.itemIndex = 1;
    SceneManager.LoadScene("Game");
  }
}
