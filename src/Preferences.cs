/*
 * Holds the sound and vibration switches in a lazily created singleton, loading them from
 * PlayerPrefs on first access and saving both whenever either static property is set; missing keys
 * load as false.
 */
using UnityEngine;
using System.Security.Cryptography;

public partial class Preferences
{
    private static Preferences instance;

    public static Preferences Instance {
        get {
            if (instance == null) {
                instance = new Preferences();
                // Runs only after instance is assigned, because LoadPreferences reads Instance;
                // called earlier, the getter would call itself again without end.
                LoadPreferences();
            }

            return instance;
        }
    }

    bool soundEnabled;
    bool vibrationEnabled;

    #region Override
    public static bool SoundEnabled {
        get {
            return Instance.soundEnabled;
        }
        set {
            Instance.soundEnabled = value;
            // Each set writes both flags, so storage always matches the singleton.
            SavePreferences();
        }
    }
    public static bool VibrationEnabled {
        get {
            return Instance.vibrationEnabled;
        }
        set {
            Instance.vibrationEnabled = value;
            SavePreferences();
        }
    }
    #endregion

    public static void LoadPreferences() {
        Instance.soundEnabled = MyUtils.LoadBool("SoundEnabled");
        Instance.vibrationEnabled = MyUtils.LoadBool("VibrationEnabled");
    }

    public static void SavePreferences() {
        MyUtils.SaveBool("SoundEnabled", Instance.soundEnabled);
        MyUtils.SaveBool("VibrationEnabled", Instance.vibrationEnabled);
    }
}
