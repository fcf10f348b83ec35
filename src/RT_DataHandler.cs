/*
 * Keeps the game's saved settings and counters in Unity PlayerPrefs through matching Set/Get
 * pairs, each pair sharing one string key, plus a few static flags that exist only in memory.
 * SetFirstTimeLaunch seeds the starting values once, so the getters do not all return 0 on a first
 * run.
 */
using UnityEngine;

public class RT_DataHandler
{

    /// <summary>
    /// These static flags are not saved; they start at their declared or default values each time
    /// the app starts.
    /// </summary>
    public static bool ShopScreen;
    public static bool FundScreen;
    public static bool RouletteRotation=false;
    public static bool AnimationIsDone = false;
    public static bool CallFullScreenAd = false;
    public static int LoadShopScreen = 0;


    public static void SetFirstTimeLaunch()
    {
        // PlayerPrefs.GetString returns an empty string for a missing key, so this block runs only
        // until "NFL" has been written once.
        if (PlayerPrefs.GetString("NFL") == string.Empty)
        {
            PlayerPrefs.SetString("NFL", "true");
            // On first launch the fund is 5000, the three table buttons hold 1, 2 and 3, and sound
            // is 1.
            SetTotalFund(5000);
            SetMainTableSelectionBtnValue(1);
            SetSecondTableSelectionBtnValue(2);
            SetThirdTableSelectionBtnValue(3);
            SetLastCollectedTime(System.DateTime.Now);
            SetSoundValue(1);
        }
    }


    public static void SetTotalFund(int isFund)
    {
        PlayerPrefs.SetInt("TotalFund", isFund);
    }
    public static int GetTotalFund()
    {
        // An unsaved int key reads as 0, so every getter in this class returns 0 if its value was
        // never set.
        return PlayerPrefs.GetInt("TotalFund");
    }

    public static void SetMainTableSelectionBtnValue(int val)
    {
        PlayerPrefs.SetInt("MainTableSelectionBtnValue", val);
    }
    public static void SetSecondTableSelectionBtnValue(int val)
    {
        PlayerPrefs.SetInt("SecondTableSelectionBtnValue", val);
    }
    public static void SetThirdTableSelectionBtnValue(int val)
    {
        PlayerPrefs.SetInt("ThirdTableSelectionBtnValue", val);
    }
    public static int GetMainTableSelectionBtnValue()
    {
        return PlayerPrefs.GetInt("MainTableSelectionBtnValue");
    }
    public static int GetSecondTableSelectionBtnValue()
    {
        return PlayerPrefs.GetInt("SecondTableSelectionBtnValue");
    }
    public static int GetThirdTableSelectionBtnValue()
    {
        return PlayerPrefs.GetInt("ThirdTableSelectionBtnValue");
    }

    public static void SetLastCollectedTime(System.DateTime isTime)
    {
        // Concatenating with string.Empty stores DateTime.ToString() in the current culture, and
        // GetLastCollectedTime reads it back with DateTime.Parse, so both sides rely on the same
        // culture format.
        PlayerPrefs.SetString("LastCollectedTime", string.Empty + isTime);
    }
    public static System.DateTime GetLastCollectedTime()
    {
        return System.DateTime.Parse(PlayerPrefs.GetString("LastCollectedTime"));
    }

    public static void SetEvenBetWin(int Count)
    {
        PlayerPrefs.SetInt("EvenBetWin", Count);
    }
    public static int GetEvenBetWin()
    {
        return PlayerPrefs.GetInt("EvenBetWin");
    }


    public static void SetColorBetWin(int Count)
    {
        PlayerPrefs.SetInt("ColorBetWin", Count);
    }
    public static int GetColorBetWin()
    {
        return PlayerPrefs.GetInt("ColorBetWin");
    }


    public static void SetOutSideBetWin(int Count)
    {
        PlayerPrefs.SetInt("OutSideBetWin", Count);
    }
    public static int GetOutSideBetWin()
    {
        return PlayerPrefs.GetInt("OutSideBetWin");
    }

    public static void SetSoundValue(int val)
    {
        PlayerPrefs.SetInt("SoundValue", val);
    }
    public static int GetSoundValue()
    {
        return PlayerPrefs.GetInt("SoundValue");
    }

    public static void SetScore(int isScore)
    {
        PlayerPrefs.SetInt("HighScore", isScore);
    }
    public static int GetScore()
    {
        return PlayerPrefs.GetInt("HighScore");
    }

    public static void SetSlotobjectPos(int ispos)
    {
        // Both methods use this exact key, with its "Set" prefix, so a rename has to change both.
        PlayerPrefs.SetInt("SetSlotobjectPos", ispos);
    }
    public static int GetSlotobjectPos()
    {
        return PlayerPrefs.GetInt("SetSlotobjectPos");
    }
}
