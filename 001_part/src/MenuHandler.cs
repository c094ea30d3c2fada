/*
 * Switches between the main menu and garage panels and opens store pages. The MenuToOpenis
 * PlayerPrefs key decides which panel shows when the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class MenuHandler : MonoBehaviour
{
        
    [System.NonSerialized] 
    public static string GameBundleID="com.belredortech.truck.racing.simulator";

    public GameObject MainMenuPanel;
    public GameObject GaragePanel;

    public string MoreGameLink="MoreGame Link ID Must Be Here";

    public AudioClip MyClip;
    public AudioSource MyAudioSource;

    public GameObject Admanager;

    /// <summary>
    /// Awake overwrites the serialized link before any click can read it.
    /// </summary>
    public virtual void Awake()
    {
        MoreGameLink= "https://play.google.com/store/apps/developer?id=Belredor+Technologies";    
    }

    public virtual void OnClick_BtnPlay()
    {
        MyAudioSource.PlayOneShot(MyClip);
        MainMenuPanel.SetActive(false);
        GaragePanel.SetActive(true);
                                            
    }     
    public virtual void OnClick_BtnRateUS()
    {
        MyAudioSource.PlayOneShot(MyClip);
        // The store page address is built by appending the static bundle id.
        Application.OpenURL("https://play.google.com/store/apps/details?id="+GameBundleID);
    }    
    public virtual void OnClick_BtnMoreGame()
    {
        MyAudioSource.PlayOneShot(MyClip);
        Application.OpenURL(MoreGameLink);
    }
    public virtual void OnClick_BtnBack()
    {
        MyAudioSource.PlayOneShot(MyClip);
        // Storing MainMenu makes the next Start of this scene open the main menu panel.
        PlayerPrefs.SetString("MenuToOpenis", "MainMenu");
        MainMenuPanel.SetActive(true);
        GaragePanel.SetActive(false);
        // Admanager must hold a component named AdManager; if it lacks one, GetComponent returns
        // null and SendMessage throws after the panels have already switched.
        Component AdManager = Admanager.GetComponent("AdManager");
        AdManager.SendMessage("showUnityAds");
        Debug.Log("Show Ads Here");
    }

    public virtual void Start()
    {
        if (PlayerPrefs.GetString("MenuToOpenis") == "MainMenu")
        {
            
            MyAudioSource.PlayOneShot(MyClip);
            PlayerPrefs.SetString("MenuToOpenis", "MainMenu");
            MainMenuPanel.SetActive(true);
            GaragePanel.SetActive(false);
        }
        // The value Garage opens the garage through OnClick_BtnPlay; a missing key or any other
        // value leaves both panels as the scene set them.
        if (PlayerPrefs.GetString("MenuToOpenis") == "Garage")
            OnClick_BtnPlay();
       
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
