using UnityEngine;
using UnityEngine.SceneManagement;


 
 public class FinishLevel : MonoBehaviour
 {
  public GameObject winUI;

     /// <summary>
     /// Fires for the player alone. Time.timeScale stays 0 until LevelPageManager loads a scene.
     /// </summary>
     private void OnTriggerEnter2D(Collider2D other)
     {
            if (!other.CompareTag("Player"))
                return;

            // Show UI if assigned
            if (winUI != null)
            {
                winUI.SetActive(true);
            }

            // Pause the game
            Time.timeScale = 0f;

            // Save coin data
            CoinManager.Instance.FinishRun();
        }
    }
