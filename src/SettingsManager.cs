/*
 * Fills a resolution dropdown from the screen's supported resolutions, selects the current one and
 * syncs the fullscreen toggle. UI callbacks then apply the chosen resolution or fullscreen mode,
 * or return to the title screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettingsManager : MonoBehaviour
{
    Resolution[] resolutions;

    public Dropdown resolutionDropdown;
    public Toggle fullscreenToggle;

    // Start is called before the first frame update
    void Start()
    {
        resolutions = Screen.resolutions;

        if (Screen.fullScreen) {
            fullscreenToggle.isOn = true;
        } else {
            fullscreenToggle.isOn = false;
        }

        resolutionDropdown.ClearOptions();

        List<string> options = new List<string>();

        int currentResolutionIndex = 0;
        for (int i = 0; i < resolutions.Length; i++) {
            string option = resolutions[i].width + " x " + resolutions[i].height;
            options.Add(option);

            // Only width and height are compared, so when one size appears at several refresh
            // rates the last match wins. For example, 1920x1080 listed at 60 and 144 Hz selects
            // the later index.
            if (resolutions[i].width == Screen.currentResolution.width &&
                resolutions[i].height == Screen.currentResolution.height) {
                    currentResolutionIndex = i;
                }
        }

        resolutionDropdown.AddOptions(options);
        resolutionDropdown.value = currentResolutionIndex;
        resolutionDropdown.RefreshShownValue();
    }

    public void SetFullscreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
    }

    public void SetResolution(int resolutionIndex)
    {
        // The dropdown index maps straight into resolutions, so the options must stay in the same
        // order as the array; the current fullscreen mode is kept.
        Resolution resolution = resolutions[resolutionIndex];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }
    public void loadMainMenu () {
        SceneManager.LoadScene("TitleScreen");
    }
}
