using UnityEngine;

namespace CymeFen
{
  /// <summary>
  /// Hands every key on to the game's one text store.
  /// </summary>
  public class DTextSource : MonoBehaviour
  {
    public string GetText(string key) => Localization.inst.GetString(key);
  }
}
