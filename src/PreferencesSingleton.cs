using UnityEngine;

/// <summary>
/// Saved coins and XP. PlayerPrefs holds no long, so the coins are kept as text.
/// </summary>
public static class PreferencesSingleton
{
    const string COINS_KEY = "CoinsV2";
    const string XP_KEY = "XP";

    public static long GetCoinsV2()
    {
        return long.Parse(PlayerPrefs.GetString(COINS_KEY, "0"));
    }

    public static void SetCoinsV2(long coins)
    {
        PlayerPrefs.SetString(COINS_KEY, coins.ToString());
    }

    public static int GetXP()
    {
        return PlayerPrefs.GetInt(XP_KEY, 0);
    }

    public static void SetXP(int xp)
    {
        PlayerPrefs.SetInt(XP_KEY, xp);
    }
}
