/*
 * Updates saved win streaks after a roulette round and sends achievement requests to the host page
 * through ExternalInterfaceHandler. OutSideAchivement scans the round's chips to advance or reset
 * the outside, colour and even streaks kept by RT_DataHandler. Each streak award is sent only
 * once, guarded by a PlayerPrefs flag. AmountAchivement compares the round's winnings with the
 * total stake. ZeroHeroAchivement counts bets across every RT_RouletteData container to reward a
 * lone bet that wins on zero.
 */
using UnityEngine;

public class RT_AchivmentHandler : MonoBehaviour {

    /// <summary>
    /// Every chip must carry RT_CoinProperties, and its bet object must carry
    /// RT_BettingObjectProperties, or the lookup throws. An empty array counts as a round with no
    /// outside win and resets all three streaks.
    /// </summary>
    public static void OutSideAchivement(GameObject[] Coins)
    {
        bool WinnerExist = false;
        bool RedBlackWinner = false;
        bool EvenBetWinner = false;

        for (int i = 0; i < Coins.Length; i++)
        {
            RT_CoinProperties coinProperties = Coins[i].GetComponent<RT_CoinProperties>();
            
            if (coinProperties._IsWinningCoin)
            {
                RT_BettingObjectProperties bettingObjectProperties = coinProperties._BettedObject.GetComponent<RT_BettingObjectProperties>();
                

                // Only winning chips on outside bets count here; the two inner flags record
                // whether any such chip was on a red/black bet or on the object named EVEN.
                if (bettingObjectProperties._BetCategory == "OutSide")
                {
                    WinnerExist = true;

                    if (bettingObjectProperties._BetType == "RedBlack")
                    {
                        RedBlackWinner = true;
                    }
                    if (coinProperties._BettedObject.name == "EVEN")
                    {
                        EvenBetWinner = true;
                    }
                }
            }
        }

        // The colour and even streaks only advance on rounds that also advance the outside streak,
        // and reset otherwise, so they never exceed it.
        if (WinnerExist)
        {
            RT_DataHandler.SetOutSideBetWin(RT_DataHandler.GetOutSideBetWin() + 1);

            if (RedBlackWinner)
            {
                RT_DataHandler.SetColorBetWin(RT_DataHandler.GetColorBetWin() + 1);
            }
            else
            {
                RT_DataHandler.SetColorBetWin(0);
            }
            if (EvenBetWinner)
            {
                RT_DataHandler.SetEvenBetWin(RT_DataHandler.GetEvenBetWin() + 1);
            }
            else
            {
                RT_DataHandler.SetEvenBetWin(0);
            }

        }
        else
        {
            RT_DataHandler.SetOutSideBetWin(0);
            RT_DataHandler.SetColorBetWin(0);
            RT_DataHandler.SetEvenBetWin(0);
        }
        if (RT_DataHandler.GetOutSideBetWin() >= 3)
        {
            // The PlayerPrefs flag makes each award one-time; for example, three rounds in a row
            // with a winning red/black chip bring both counters to 3, send "4" once and set
            // "color" to 1.
            if (RT_DataHandler.GetColorBetWin() >= 3 && PlayerPrefs.GetInt("color") == 0)
            {
                PlayerPrefs.SetInt("color", 1);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "4", null);
            }

            if (RT_DataHandler.GetEvenBetWin() >= 3 && PlayerPrefs.GetInt("Even") == 0)
            {
                PlayerPrefs.SetInt("Even", 1);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "3", null);
            }
        }
    }
    /// <summary>
    /// Each ratio tier nests inside the one before it, so winnings of 12 on a stake of 1 send "2"
    /// and "5". A ratio from 2 up to but not including 5 sends nothing, and a zero stake sends
    /// nothing. No flag stops the same ids from being sent again on later rounds.
    /// </summary>
    public static void AmountAchivement(int PerRoundWinningAmount, int bettedAmount)
    {
        if (PerRoundWinningAmount >= bettedAmount * 2 && bettedAmount != 0)
        {
            if (PerRoundWinningAmount >= bettedAmount * 5 && bettedAmount != 0)
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "2", null);
                if (PerRoundWinningAmount >= bettedAmount * 10 && bettedAmount != 0)
                {
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "5", null);
                    if (PerRoundWinningAmount >= bettedAmount * 25 && bettedAmount != 0)
                    {
                        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "6", null);
                        if (PerRoundWinningAmount >= bettedAmount * 35 && bettedAmount != 0)
                        {
                            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "7", null);
                        }
                    }
                }
            }
        }
    }
    public static void ZeroHeroAchivement(int WinningNo, int PerRoundWinningAmount)
    {
        // Sums the entries in all twelve bet containers; the award needs exactly one bet on the
        // table, a winning number of 0 and a nonzero payout.
        int ListCount = 0;
        ListCount += RT_RouletteData._rT_RouletteData._StraightBetContainer.Count;
        ListCount += RT_RouletteData._rT_RouletteData._SpliteBetContainer.Count;
        ListCount += RT_RouletteData._rT_RouletteData._StreetBetContainer.Count;
        ListCount += RT_RouletteData._rT_RouletteData._BasketBetContainer.Count;
        ListCount += RT_RouletteData._rT_RouletteData._CornerBetContainer.Count;
        ListCount += RT_RouletteData._rT_RouletteData._FirstFiveBetContainer.Count;
        ListCount += RT_RouletteData._rT_RouletteData._SixLineBetContainer.Count;
        ListCount += RT_RouletteData._rT_RouletteData._ColumnBetContainer.Count;
        ListCount += RT_RouletteData._rT_RouletteData._DozenBetContainer.Count;
        ListCount += RT_RouletteData._rT_RouletteData._EvenOddBetContainer.Count;
        ListCount += RT_RouletteData._rT_RouletteData._RedBlackBetContainer.Count;
        ListCount += RT_RouletteData._rT_RouletteData._HighLowContainer.Count;

        if (ListCount == 1)
        {
            if (WinningNo == 0 && PerRoundWinningAmount != 0)
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "1", null);
            }
        }
    }
}
