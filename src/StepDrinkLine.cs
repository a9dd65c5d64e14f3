using UnityEngine;

/// <summary>
/// Drink sprite animation component; spArray, step and i are its only state.
/// </summary>
public class StepDrinkLine : MonoBehaviour
{
  public Sprite[] spArray;
  public float step;
  private int i;

  private void Start()
  {
  }

  private void Update()
  {
  }
}
