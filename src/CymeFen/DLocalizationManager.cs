/*
 * Publishes whichever instance awoke last as a shared static text source.
 */
namespace CymeFen
{
  public class DLocalizationManager : DTextSource
  {
    private static DLocalizationManager instance;

    public static DLocalizationManager Instance => instance;

    private void Awake() => instance = this;
  }
}
