/*
 * Keeps the player's saved data in PlayerPrefs under fixed key names. initKey writes the starting
 * values only once, and the get/set helpers read and write single integer keys.
 */
using UnityEngine;

public class CSDL : MonoBehaviour
{
    public static string KEY_player = "player"; 
    public static string coin = "coin";
    public static string score = "score";
    public static string xu = "xu";
    
    public static string sound = "sound";
    public static string music = "music";
    
    public static string level = "level";

    public static void initKey()
    {
        // If the score key already exists, no key is rewritten, so saved progress survives later
        // calls.
        if (!PlayerPrefs.HasKey(score))
        {
            PlayerPrefs.SetInt(coin, 0);
            PlayerPrefs.SetInt(score, 0);
            PlayerPrefs.SetInt(xu, 10);
            
            PlayerPrefs.SetInt(sound, 1);
            PlayerPrefs.SetInt(music, 1);
            PlayerPrefs.SetInt(level, 1);
            
            // Six keys are written: player0 gets 1, and player1 through player5 get 0.
            PlayerPrefs.SetInt(KEY_player + "0", 1);
            for (int i = 1; i < 6; i++)
            {
                PlayerPrefs.SetInt(KEY_player + i, 0);
            }
        }
    }

    public static void setIPlayPref(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static int getIPlayPref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
}
