/*
 * Switches to fullscreen with a 16:10 height for the current width (1920 wide gives 1200), then
 * loads the intro scene one second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenAdjust : MonoBehaviour
{
    private void Awake()
    {
        Screen.SetResolution(Screen.width, (Screen.width * 10) / 16, true);

        Invoke("Active", 1f);
    }

    private void Active()
    {
        SceneManager.LoadScene("intro");
    }
}
