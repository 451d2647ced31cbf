using UnityEngine;

public class CoinManager : MonoBehaviour
{
    public static CoinManager Instance;

    private int coinsThisRun = 0; // coins picked up since the level started

    private void Awake()
    {
        Instance = this;
    }

    public void CollectCoin()
    {
        coinsThisRun++;
    }

    // Adds this run's coins to the saved total.
    public void FinishRun()
    {
        PlayerPrefs.SetInt("TotalCoins", GetTotalCoinsCollected() + coinsThisRun);
        PlayerPrefs.Save();
        coinsThisRun = 0;
    }

    public int GetTotalCoinsCollected()
    {
        return PlayerPrefs.GetInt("TotalCoins", 0);
    }
}
