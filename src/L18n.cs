/*
 * On start, sets whichever of a Text and a TextMeshProUGUI exist on this object to the
 * Localization string for key; a key with no entry shows as itself.
 */
using UnityEngine;
using I18N.Common;
using I18N.West; 
using System.Threading;
using UnityEngine.UI;
using TMPro;

public class L18n : MonoBehaviour {

	public string key;
    void Start()
    {
        string culture = Thread.CurrentThread.CurrentCulture.Name;
        Debug.Log(culture);
        Text text = GetComponent<Text>();
        if(text) text.text = Localization.inst.GetString(key);

        TextMeshProUGUI tmp = GetComponent<TextMeshProUGUI>();

        if(tmp) tmp.text = Localization.inst.GetString(key);
    }

    void Update()
    {
        
    }
}
