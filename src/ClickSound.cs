/*
 * Plays the click clip once through src; Awake stores the latest instance in inst so other code
 * can reach it.
 */
using UnityEngine;

public class ClickSound : MonoBehaviour
{
    public static ClickSound inst;

    public AudioClip click;
    public AudioSource src;

    private void Awake()
    {
        inst = this;
    }
    public void PlayClick()
    {
        src.PlayOneShot(click);
    }

    void Update()
    {
        
    }
}
