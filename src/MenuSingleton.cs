using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves between the game scene and the gamble scene. Like GameManager, the first instance is kept
/// across scenes and later copies are destroyed.
/// </summary>
public class MenuSingleton : MonoBehaviour 
{
    public static MenuSingleton Instance = null;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
        else if (Instance != this)
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);
    }

    public void StartGame ()
    {
        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// The gamble button's handler.
    /// </summary>
    public void StartGamble ()
    {
        SceneManager.LoadScene("Gamble");
    }
}
