using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Hides both end screens at start and shows them once Credits raises win or lose; both can show
/// together.
/// </summary>
public class gameScript : MonoBehaviour
{
    public Canvas WinScreen;
    public Canvas LoseScreen;

    // Start is called before the first frame update
    void Start()
    {
        WinScreen = WinScreen.GetComponent<Canvas>();
        LoseScreen = LoseScreen.GetComponent<Canvas>();
        WinScreen.enabled = false;
        LoseScreen.enabled = false;
    }

    /// <summary>
    /// Hooked to a UI button; the scene name must match a scene in the build settings.
    /// </summary>
    public void GoToMenu()
    {
        SceneManager.LoadScene("Menu");
    }

    // Update is called once per frame
    void Update()
    {
        if (Credits.getLose() == 1)
        {
            LoseScreen.enabled = true;
        }

        if (Credits.getWin() == 1)
        {
            WinScreen.enabled = true;
        }
    }
    
}
