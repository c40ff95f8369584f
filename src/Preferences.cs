/*
 * Caches three integer settings from PlayerPrefs in a lazily created singleton that is not a Unity
 * component. The constructor loads them, each property setter stores the new value and writes all
 * three back to disk, and any missing key reads as 1.
 */
using UnityEngine;

public class Preferences {

    private static Preferences _instance;
    private int _level = 1;
    private int _rateUs = 1;
    private int _levelUnlock = 1;

    private Preferences()
    {
        Load();
    }

    public static Preferences Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Preferences();
            }
            return _instance;
        }
    }

    private void Load()
    {
        _level = PlayerPrefs.GetInt("level", 1);       
        _rateUs = PlayerPrefs.GetInt("rateUs", 1);
        _levelUnlock = PlayerPrefs.GetInt("levelUnlock", 1);

    }

    private void Save()
    {
        PlayerPrefs.SetInt("level", _level);
        PlayerPrefs.SetInt("rateUs", _rateUs);
        PlayerPrefs.SetInt("levelUnlock", _levelUnlock);        
        PlayerPrefs.Save();
    }

    /// <summary>
    /// DeleteAll clears every PlayerPrefs key, not only these three, so other saved settings go
    /// too; reloading afterwards returns all three fields to 1.
    /// </summary>
    public void Reset()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Load();
    }

    

    public int Level
    {
        get { return _level; }
        set
        {
            _level = value;
            Save();
        }
    }

    public int RateUs
    {
        get { return _rateUs; }
        set
        {
            _rateUs = value;
            Save();
        }
    }

    public int LevelUnlock
    {
        get { return _levelUnlock; }
        set
        {
            _levelUnlock = value;
            Save();
        }
    }
}
