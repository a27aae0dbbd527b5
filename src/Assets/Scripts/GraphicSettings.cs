using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings menu. Start loads saved MSAA and vsync into QualitySettings, then copies the live
/// values into the controls. Apply writes the control values back and saves them to PlayerPrefs.
/// The quality level is not stored under these keys; Start reads it from QualitySettings.
/// </summary>
public class GraphicSettings : MonoBehaviour {

    // Dropdowns - Assigned via inspector
    public Dropdown resolutionDropdown;
    public Dropdown qualityDropdown;
    /// <summary>
    /// Entries are expected in the order None, 2x, 4x, 8x. Apply turns index n above 0 into 2^n
    /// samples, and MSAAToIndex maps back.
    /// </summary>
    public Dropdown msaaDropdown;

    // Toggles
    public Toggle vsyncToggle;
    public GameObject loading;
    public GameObject successText;
    public AudioClip successAudio;
    public AudioClip interactionAudio;
    // Keys for saving to PlayerPrefs
    private const string MSAA_KEY = "Settings.Graphic.MSAA";
    /// <summary>
    /// Stored as vSyncCount. The toggle shows on only for exactly 1, so a stored 2 displays as off
    /// and becomes 0 on the next Apply.
    /// </summary>
    private const string VSYNC_KEY = "Settings.Graphic.VSync";
    /// <summary>
    /// Holds an index into Screen.resolutions, not a size. It lines up only while that list keeps
    /// the same order and length.
    /// </summary>
    private const string RESOLUTION_INDEX_KEY = "Settings.Graphic.ResolutionIndex";
    public GameObject graphicsSettingUI;
    public GameObject slot;

    // Use this for initialization
    void Start () {
        // Load our preferences
        Load();

        // Make sure the dropdown is set via preferences
        if (resolutionDropdown)
            GetResolutions();

        // Set the drop down to our current quality level (in case our preferences aren't set, figures out what it is set to)
        if (qualityDropdown)
            qualityDropdown.value = QualitySettings.GetQualityLevel();

        // Set the MSAA value based off our quality perferences. They may be different than Unity defaults set per quality level
        if (msaaDropdown)
            msaaDropdown.value = MSAAToIndex(QualitySettings.antiAliasing);

        // Set the vsync toggle properly based off our preferences load
        if (vsyncToggle)
            vsyncToggle.isOn = QualitySettings.vSyncCount == 1;
    }
     
    // Populates the resolution drop down
    void GetResolutions()
    {
        // Make a list for the options (Easy to convert individual entries this way)
        List<Dropdown.OptionData> options = new List<Dropdown.OptionData>();

        // Options are added in Screen.resolutions order, so a dropdown index can be used directly
        // as an array index in SetResolution.
        Resolution[] resolutions = Screen.resolutions;
        for (int i = 0; i < resolutions.Length; i++)
        {
            // Add our supported resolutions
            options.Add(new Dropdown.OptionData(resolutions[i].width + "x" + resolutions[i].height + " @ " + resolutions[i].refreshRate + "hz"));
        }

        // Add our options to the drop down
        resolutionDropdown.AddOptions(options);
        // Load the current index based off our preferences set previously
        resolutionDropdown.value = PlayerPrefs.GetInt(RESOLUTION_INDEX_KEY, 0); // has to be after we add options
    }

    //Takes our resolution based off our dropdown index and sets it
    void SetResolution()
    {
        // Get our resolution and set it to full screen
        Resolution resolution = Screen.resolutions[resolutionDropdown.value]; // Kinda odd they have a mixture of int and Resolution arrays for this call.
        // Always requests fullscreen at the chosen refresh rate.
        Screen.SetResolution(resolution.width, resolution.height, true, resolution.refreshRate);
    }

    // Applies our graphic settings
    public void Apply()
    {
        // Set quality level to our index and set expensive setting to true
        QualitySettings.SetQualityLevel(qualityDropdown.value, true);

        // If the user chose None as our setting, set it to 0, else just take our index and calculate our MSAA value based off it
        QualitySettings.antiAliasing = msaaDropdown.value == 0 ? 0 : (int)Mathf.Pow(2.0f, msaaDropdown.value);

        // Set our current vsync based on if the toggle is on
        QualitySettings.vSyncCount = vsyncToggle.isOn ? 1 : 0;

        // Set our resolutions
        SetResolution();

        // Save our preferences
        Save();

        // Runs after Save, so the confirmation appears only once the values are written to
        // PlayerPrefs.
        StartCoroutine(ShowSuccessText());

    }

    // Load our settings
    void Load()
    {
        // Load the msaa setting into Unity
        QualitySettings.antiAliasing = PlayerPrefs.GetInt(MSAA_KEY, QualitySettings.antiAliasing);

        // Load our vsync setting into Unity
        QualitySettings.vSyncCount = PlayerPrefs.GetInt(VSYNC_KEY, QualitySettings.vSyncCount);
    }

    // Save our settings
    void Save()
    {
        // Save our msaa setting
        PlayerPrefs.SetInt(MSAA_KEY, QualitySettings.antiAliasing);

        // Save our vsync setting
        PlayerPrefs.SetInt(VSYNC_KEY, QualitySettings.vSyncCount);

        //Save our resolution index
        PlayerPrefs.SetInt(RESOLUTION_INDEX_KEY, resolutionDropdown.value);
    }

    // Helper method for MSAA conversions
    int MSAAToIndex(int msaa)
    {
        // This is the inverse of Apply's 2^index mapping: 2→1, 4→2, 8→3. Any other sample count
        // falls back to index 0 (None).
        switch(msaa)
        {
            case 0:
                return 0;
            case 2:
                return 1;
            case 4:
                return 2;
            case 8:
                return 3;
            default: // Unknown? Just return 0
                return 0;
        }
    }

    public void PlayInteractionAudio()
    {
        if(interactionAudio)
        {
            GetComponent<AudioSource>().PlayOneShot(interactionAudio);
        }
    }

    /// <summary>
    /// Needs an AudioSource on this object, and the text stays visible for 3 seconds. Repeated
    /// Apply calls each run their own copy, so the first to finish hides the text.
    /// </summary>
    private System.Collections.IEnumerator ShowSuccessText()
    {
        successText.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(successAudio);
        yield return new WaitForSeconds(3.0f);
        successText.SetActive(false);
    }

    public void BackAction()
    {
        // Shows the slot view again and hides this panel.
        slot.SetActive(true);
        graphicsSettingUI.SetActive(false);
    }
}
