using UnityEngine;
using UnityEngine.SceneManagement;


 
 public class FinishLevel : MonoBehaviour
 {
  public GameObject winUI;

     /// <summary>
     /// Fires for any collider entering. Time.timeScale stays 0 until LevelPageManager loads a scene.
     /// </summary>
     private void OnTriggerEnter2D(Collider2D other)
     {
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
