/*
 * Extension helpers: LeanTween colour tweens for UI images, random and name-based picks from
 * collections, audio-source choosers that fall back to the first element, and bools kept in
 * PlayerPrefs as 0 or 1.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public static class MyUtils
{
    #region Extentions for interface
    public static void ToGray(this Image img, float time) {
        LeanTween.color(img.rectTransform, new Color(0.2f, 0.2f, 0.2f, 1f), time);
    }

    public static void ToWhite(this Image img, float time) {
        LeanTween.color(img.rectTransform, Color.white, time);
    }

    public static void ToColor(this Image img, Color color, float time) {
        LeanTween.color(img.rectTransform, color, time);
    }
    #endregion

    public static T RandomElement<T>(this ICollection<T> list) {
        // The index runs from 0 to Count minus one, because integer Random.Range excludes its
        // maximum.
        return list.ElementAt(Random.Range(0, list.Count));
    }

    /// <summary>
    /// Returns the first source whose game object name matches exactly, or null if none does; Drink
    /// finds its three sound sources this way.
    /// </summary>
    public static AudioSource GetElementAtName(this ICollection<AudioSource> list, string name) {
        foreach (var item in list) {
            if(item.gameObject.name == name) {
                return item;
            }
        }
        return null;
    }

    public static AudioSource GetEmptySrc(this ICollection<AudioSource> list) {
        foreach (var item in list) {
            if(item.clip == null) {
                return item;
            }
        }
        // When every source already has a clip, the first one is returned anyway.
        return list.First();
    }

    public static AudioSource GetNotPlaying(this ICollection<AudioSource> list) {
        foreach (var item in list) {
            if(!item.isPlaying) {
                return item;
            }
        }
        // When all sources are playing, the first one is returned and may be interrupted.
        return list.First();
    }

    public static void SaveBool(string name, bool value) {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }

    public static bool LoadBool(string name) {
        // A missing key or any stored value other than 1 reads as false.
        return PlayerPrefs.GetInt(name, 0) == 1;
    }
}
