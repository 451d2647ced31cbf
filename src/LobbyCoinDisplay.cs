/*
 * Writes CoinManager's collected coin total into a text field, once at Start and again on each
 * UpdateCoinDisplay call.
 */
using UnityEngine;
using TMPro;

public class LobbyCoinDisplay : MonoBehaviour
{
   public TextMeshProUGUI coinCountText;

   void Start()
    {
        UpdateCoinDisplay();
    }

   public void UpdateCoinDisplay()
    {
        if (CoinManager.Instance == null || coinCountText == null)
        {
            Debug.LogWarning("Missing CoinManager instance or coinCountText assignment");
            return;
        }

        int coins = CoinManager.Instance.GetTotalCoinsCollected();
        // The denominator is fixed, so 3 collected coins read "3/4".
        coinCountText.text = $"{coins}/4";
    }
}
