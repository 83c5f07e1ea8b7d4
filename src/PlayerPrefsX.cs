/*
 * Stores booleans in PlayerPrefs as the int 1 or 0.
 */
using UnityEngine;

public class PlayerPrefsX {

	public static bool setInitialState = false;
			
	public static void SetBool(string name, bool booleanValue) {
	     PlayerPrefs.SetInt(name, booleanValue ? 1 : 0); 
    }

    public static bool GetBool(string name) {
	     // A missing key reads as 0, so it comes back false.
	     return PlayerPrefs.GetInt(name) == 1 ? true : false; 
    }

    public static bool GetBool(string name, bool defaultValue) {
	     // Checking for the key lets callers choose what a missing value returns.
	     if(PlayerPrefs.HasKey(name)) {
	          return GetBool(name); 
	     }
	          return defaultValue;
    }
}
