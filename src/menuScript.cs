/*
 * Runs the main menu. Start hides the quit and controls canvases, and the handlers swap between
 * the main buttons and one of those overlays, load the game scene or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class menuScript : MonoBehaviour
{
    public Canvas quitMenu;
    public Canvas controlsMenu;
    public Button startText;
    public Button controlsText;
    public Button exitText;


    // Start is called before the first frame update
    void Start()
    {
        // Each field is fetched again from its own object, so all five must be assigned in the
        // Inspector or Start throws.
        quitMenu = quitMenu.GetComponent<Canvas>();
        controlsMenu = controlsMenu.GetComponent<Canvas>();
        
        startText = startText.GetComponent<Button>();
        controlsText = controlsText.GetComponent<Button>();
        exitText = exitText.GetComponent<Button>();

        quitMenu.enabled = false;
        controlsMenu.enabled = false;
    }

    public void ExitPress()
    {
        quitMenu.enabled = true;
        controlsMenu.enabled = false;
        // Turning off the Button components stops start and exit from reacting while an overlay is
        // up; controlsText stays active.
        startText.enabled = false;
        exitText.enabled = false;

    }

    public void ControlsPress()
    {
        quitMenu.enabled = false;
        controlsMenu.enabled = true;
        startText.enabled = false;
        exitText.enabled = false;
    }

    public void NoPress()
    {
        quitMenu.enabled = false;
        controlsMenu.enabled = false;
        startText.enabled = true;
        exitText.enabled = true;

    }

    public void OkPress()
    {
        quitMenu.enabled = false;
        controlsMenu.enabled = false;
        startText.enabled = true;
        exitText.enabled = true;
    }

    public void StartLevel()
    {
        // The name must match a scene included in the build settings.
        SceneManager.LoadScene("Game Screen");
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    
}
