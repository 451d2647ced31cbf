using UnityEngine;

public class Coin : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only the player picks a coin up.
        if (!other.CompareTag("Player"))
            return;

        CoinManager.Instance.CollectCoin();
        gameObject.SetActive(false);
    }
}
