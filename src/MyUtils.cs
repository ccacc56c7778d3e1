/*
 * Thin static wrappers over PlayerPrefs, with bools stored as the ints 1 and 0 because PlayerPrefs
 * has no bool type.
 */
using UnityEngine;

public class MyUtils : MonoBehaviour
{
    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }
    public static float GetFloat(string key)
    {
        return PlayerPrefs.GetFloat(key);
    }
    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }
    public static void SetBool(string key, bool value)
    {
        if (value)
            PlayerPrefs.SetInt(key, 1);
        else
            PlayerPrefs.SetInt(key, 0);
    }
    /// <summary>
    /// Only a stored value of exactly 1 reads as true; a missing key returns the PlayerPrefs
    /// default of 0, so an unset flag reads as false.
    /// </summary>
    public static bool GetBool(string key)
    {

        int i = PlayerPrefs.GetInt(key);

        if (i == 1)
            return true;

        return false;

    }

}
