/*
 * Cycles the SpriteRenderer through spArray, showing each sprite for step seconds and wrapping to
 * the first after the last.
 */
using System.Collections;
using UnityEngine;

public class StepDrinkLine : MonoBehaviour
{
  public Sprite[] spArray;
  public float step;
  private int i;

  private void Start()
  {
    StartCoroutine(Step());
  }

  private void Update()
  {
  }

  private IEnumerator Step()
  {
    while (true)
    {
      GetComponent<SpriteRenderer>().sprite = spArray[i];
      yield return new WaitForSeconds(step);
      i = (i + 1) % spArray.Length;
    }
  }
}
