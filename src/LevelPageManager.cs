using UnityEngine;
using UnityEngine.SceneManagement;

 

public class LevelPageManager : MonoBehaviour

{

    public GameObject[] pages;  // Your 3 level page panels

    public string[] sceneNames; // Assign correct scene names in order



    private int currentPage = 0;

    /// <summary>
    /// buildIndex of the scene holding this picker; LoadNextLevel loads the one after it.
    /// </summary>
    private int currentLevelIndex; // Tracks the current scene index



    public void LoadLevel()

    {

        // Each page opens one level, so sceneNames must follow the order of pages.
        if (currentPage >= 0 && currentPage < sceneNames.Length)

        {

            Time.timeScale = 1f; // a finished level left play paused
            SceneManager.LoadScene(sceneNames[currentPage]);

        }

        else

        {

            Debug.LogWarning("Scene name missing for this level page!");

        }

    }



     public void BackToMainMenu()

    {

        Time.timeScale = 1f;
        SceneManager.LoadScene("MainMenu");

    }







    void Start()

    {

        // Save current level index when entering the level select screen
        currentLevelIndex = SceneManager.GetActiveScene().buildIndex;

        // Load the last viewed page, default to page 0
        currentPage = PlayerPrefs.GetInt("LastLevelPage", 0);
        ShowOnlyPage(currentPage);

    }



    public void ShowNextPage()

    {

        // Wraps around: with 3 pages, page 2 goes to 0.
        currentPage = (currentPage + 1) % pages.Length;

        ShowOnlyPage(currentPage);

    }



    public void ShowPreviousPage()

    {

        // Adding pages.Length keeps the left side non-negative, because C# % keeps the sign; with
        // 3 pages, page 0 goes to 2.
        currentPage = (currentPage - 1 + pages.Length) % pages.Length;

        ShowOnlyPage(currentPage);

    }



    void ShowOnlyPage(int index)

    {

        for (int i = 0; i < pages.Length; i++)

        {

            pages[i].SetActive(i == index);

        }

        // Saved on every change so the picker reopens on this page.
        PlayerPrefs.SetInt("LastLevelPage", index); // Save current page

        PlayerPrefs.Save();
    }
    public void LoadNextLevel()
    {
        int nextLevelIndex = currentLevelIndex + 1;
        Time.timeScale = 1f;

        if (nextLevelIndex < SceneManager.sceneCountInBuildSettings)
        {
            SceneManager.LoadScene(nextLevelIndex);
        }
        else
        {
            Debug.Log("No more levels to load. You completed the game!");
            SceneManager.LoadScene("LevelSelect");
        }
    }

}
