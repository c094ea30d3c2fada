/*
 * Runs an upgrade shop in which five parts are bought with a coin total kept in PlayerPrefs. Each
 * part has a saved level, raised by purchases up to 3, that picks which of its three bar objects
 * is shown, and each result appears in a purchase window with a sound. A purchase relies on
 * OnClick_Which_Button_Cliked having stored the product string before
 * CheckCurrentCoinsCurrencyEnough is called with a price. That method compares the price against
 * the coin count that Update reads every frame; if the coins suffice, BuyProductWithCoinsCurrency
 * deducts coins, raises the level and calls the matching Upgrade_ method. Start restores the bars
 * and price labels.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class InAppWithCoins : MonoBehaviour
{
    /// <summary>
    /// MyClip is the click sound that each handler except OnClick_Which_Button_Cliked plays first;
    /// the fail and success clips mark a purchase outcome.
    /// </summary>
    public AudioClip MyClip;
    public AudioClip MyClipFailinApp;
    public AudioClip MyClipSuccessinApp;
    public AudioSource MyAudioSource;


    /// <summary>
    /// Holds the product string set by OnClick_Which_Button_Cliked. BuyProductWithCoinsCurrency
    /// matches it against five exact case strings, and an unmatched value buys nothing, though the
    /// window still opens.
    /// </summary>
    public string Which_Button_Cliked;
    public GameObject BtnRewardedVedio;

    /// <summary>
    /// Prices are fixed in code. Start copies them into the price labels and each buy branch
    /// deducts the same field, so one edit changes both the label and the charge.
    /// </summary>
    int ArmorPartUpgradePrice = 6000;
    int EnginePartUpgradePrice = 1500;
    int FuelTankUpgradePrice = 2000;
    int N2OTankUpgradePrice = 4000;
    int WheelPartUpgradePrice = 1000;

    public Text ArmorPartUpgradePriceText;
    public Text EnginePartUpgradePriceText;
    public Text FuelTankUpgradePriceText;
    public Text N2OTankUpgradePriceText;
    public Text WheelPartUpgradePriceText;
    
    public int NumberOfArmorPartUpgrade = 4;
    public int NumberOfEnginePartUpgrade = 4;
    public int NumberOfFuelTankPartUpgrade = 4;
    public int NumberOfN2OTankPartUpgrade = 4;
    public int NumberOfWheelPartUpgrade = 4;
    
    /// <summary>
    /// Each part has three bar objects; an Upgrade_ method called with level 1, 2 or 3 leaves
    /// exactly one of them active.
    /// </summary>
    public GameObject ArmorBarFill1;
    public GameObject ArmorBarFill2;
    public GameObject ArmorBarFill3;
    public GameObject EngineBarFill1;
    public GameObject EngineBarFill2;
    public GameObject EngineBarFill3;
    public GameObject FuelTankBarFill1;
    public GameObject FuelTankBarFill2;
    public GameObject FuelTankBarFill3;
    public GameObject N2OTankBarFill1;
    public GameObject N2OTankBarFill2;
    public GameObject N2OTankBarFill3;
    public GameObject WheelPartBarFill1;
    public GameObject WheelPartBarFill2;
    public GameObject WheelPartBarFill3;
    
    /// <summary>
    /// Per-frame copy of the stored coin total, used by the affordability check; purchases write
    /// PlayerPrefs directly, and this copy catches up on the next Update.
    /// </summary>
    public int TotalCoins ;
    public Text CoinsText;
    public int RemainingTotalCoins;
    public Text PurchasingText;
    public GameObject PurchaseWindow;

    /// <summary>
    /// This object must carry a component named AdManager, because ad requests reach it by method
    /// name through SendMessage.
    /// </summary>
    public GameObject Admanager;



    public virtual void Start()
    {

        // A missing key reads as 0, which falls to each Upgrade_ method's default branch and
        // leaves the bars as they were placed in the scene.
        Upgrade_ArmorPart(PlayerPrefs.GetInt("ArmorBarFill"));
        Upgrade_EnginePart(PlayerPrefs.GetInt("EngineBarFill"));
        Upgrade_FuelTank(PlayerPrefs.GetInt("FuelTankBarFill"));
        Upgrade_N2OTank(PlayerPrefs.GetInt("N2OTankBarFill"));
        Upgrade_WheelPart(PlayerPrefs.GetInt("WheelPartBarFill"));
    

        ArmorPartUpgradePriceText.text = ArmorPartUpgradePrice.ToString();
        EnginePartUpgradePriceText.text = EnginePartUpgradePrice.ToString();
        FuelTankUpgradePriceText.text = FuelTankUpgradePrice.ToString();
        N2OTankUpgradePriceText.text = N2OTankUpgradePrice.ToString();
        WheelPartUpgradePriceText.text = WheelPartUpgradePrice.ToString();
    }
    public virtual void UpdateCoins()
    {
        TotalCoins = PlayerPrefs.GetInt("TotalCoins");
        CoinsText.text = TotalCoins.ToString();
    }
    public virtual void Update()
    {
        UpdateCoins();
        // Pressing X deletes every PlayerPrefs key, so coins and part levels read as 0 from then
        // on. The bars keep their current state until the scene reloads and Start runs again.
        if (Input.GetKeyDown(KeyCode.X))
        {
            PlayerPrefs.DeleteAll();
            Debug.LogError("Reset All Games"); 
        }  
    }
    /// <summary>
    /// Buttons call this before CheckCurrentCoinsCurrencyEnough so that the purchase uses this
    /// string; without the call, the previous product string is reused.
    /// </summary>
    public virtual void OnClick_Which_Button_Cliked(string Button)
    {
        Which_Button_Cliked = Button;
    }
    public virtual void OnClick_BtnNext()
    {
        MyAudioSource.PlayOneShot(MyClip);
        Application.LoadLevel(1);
    }
    public virtual void OnClick_BtnBack()
    {
        MyAudioSource.PlayOneShot(MyClip);
        Debug.Log("Show Ads Here");
        // GetComponent by string returns null when no AdManager component is present, and the
        // SendMessage call then throws before scene 0 loads.
        Component AdManager = Admanager.GetComponent("AdManager");
        AdManager.SendMessage("showChartboostAds");
        Debug.Log("Show Ads Here");
        Application.LoadLevel(0);
    }
    /// <summary>
    /// The price argument only decides whether the player can afford the item; the amount deducted
    /// is the product's own price field, so each button must pass the matching value. With 5000
    /// coins, a price of 6000 shows the red message, while a price of 1500 buys and leaves 3500.
    /// </summary>
    public virtual void CheckCurrentCoinsCurrencyEnough(int price)
    {
        MyAudioSource.PlayOneShot(MyClip);
        if (TotalCoins >= price)
        {
            PurchasingText.color = Color.yellow;
            PurchasingText.text = " Purchasing Under Progress ";
            Debug.Log("Which_Button_Cliked = " + Which_Button_Cliked);
            BuyProductWithCoinsCurrency(Which_Button_Cliked);
        }
        else
        {
            PurchasingText.color = Color.red;
            PurchasingText.text = (("Coins : " + PlayerPrefs.GetInt("TotalCoins").ToString()) + "\n Not Enough Coins to Buy Item ");
            MyAudioSource.PlayOneShot(MyClipFailinApp);
     
        } 
        // Both outcomes open the purchase window with the rewarded-video button shown.
        BtnRewardedVedio.SetActive(true);
        PurchaseWindow.SetActive(true); 
    }
    public virtual void OnClick_BtnClose()
    {
        MyAudioSource.PlayOneShot(MyClip);
        PurchaseWindow.SetActive(false); 
    }
    /// <summary>
    /// Adds 200 coins to the stored total right after sending the ad message, without checking any
    /// result from it, then closes the window; 300 coins become 500.
    /// </summary>
    public virtual void OnClick_BtnRewardedVedio()
    {
        MyAudioSource.PlayOneShot(MyClip);
        Debug.LogError("Offer a rewarded Vedio");
        Component AdManager = Admanager.GetComponent("AdManager");
        AdManager.SendMessage("showApplovinAds");

        PlayerPrefs.SetInt("TotalCoins",(PlayerPrefs.GetInt("TotalCoins") + 200)); 
        PurchaseWindow.SetActive(false); 
    }
    /// <summary>
    /// Does no coin check of its own and relies on CheckCurrentCoinsCurrencyEnough having done it.
    /// A part can be bought only at level 2 or below, so levels run from 0 to 3 and each part can
    /// be bought at most three times starting from a missing key. An unmatched string falls through
    /// the switch and does nothing.
    /// </summary>
    public virtual void BuyProductWithCoinsCurrency(string productno)
    {
        switch (productno)
        {
            case "BtnArmorUpgrade":
                // At level 2 with 6000 coins stored, a purchase leaves 0 coins and level 3, and
                // the third armor bar becomes the only one shown.
                if (PlayerPrefs.GetInt("ArmorBarFill") <= 2)
                {
                    // The charge is subtracted from the stored total before the level rises, and
                    // the result is written straight back to PlayerPrefs.
                    PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") - ArmorPartUpgradePrice));
                    PlayerPrefs.SetInt("ArmorBarFill",PlayerPrefs.GetInt("ArmorBarFill") + 1);
                    Debug.LogError(" ArmorBarFill : " + PlayerPrefs.GetInt("ArmorBarFill") + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt("TotalCoins"));
                    PurchasingText.color = Color.cyan;
                    PurchasingText.text = " ArmorBarFill : " + PlayerPrefs.GetInt("ArmorBarFill").ToString() + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt("TotalCoins").ToString();
                    // The bars are refreshed from the level just saved, so the display and storage
                    // agree after each purchase.
                    Upgrade_ArmorPart( PlayerPrefs.GetInt("ArmorBarFill"));
                    MyAudioSource.PlayOneShot(MyClipSuccessinApp);
                }
                else
                {
             
                    // At level 3 or higher nothing is charged and the fail sound plays.
                    PurchasingText.color = Color.cyan;
                    PurchasingText.text = " Armor Fully Upgraded ";
                    MyAudioSource.PlayOneShot(MyClipFailinApp);
                } 
                break;
            // This case string must match the button's stored string exactly as spelled here.
            case "BtnEnigneUpgrade":
                if (PlayerPrefs.GetInt("EngineBarFill") <= 2)
                {
                    PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") - EnginePartUpgradePrice)); 
                    PlayerPrefs.SetInt("EngineBarFill",PlayerPrefs.GetInt("EngineBarFill") + 1);
                    Debug.LogError(" EngineBarFill : " + PlayerPrefs.GetInt("EngineBarFill") + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt("TotalCoins"));
                    PurchasingText.color = Color.cyan;
                    PurchasingText.text = " EngineBarFill : " + PlayerPrefs.GetInt("EngineBarFill").ToString() + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt("TotalCoins").ToString();
                    Upgrade_EnginePart( PlayerPrefs.GetInt("EngineBarFill"));
                    MyAudioSource.PlayOneShot(MyClipSuccessinApp);
                }
                else
                {
   
                    PurchasingText.color = Color.cyan;
                    PurchasingText.text = " Engine Fully Upgraded ";
                    MyAudioSource.PlayOneShot(MyClipFailinApp);
                } 
                break;
            case "BtnFuelUpgrade":
                if (PlayerPrefs.GetInt("FuelTankBarFill") <= 2)
                {
                    PlayerPrefs.SetInt("TotalCoins",(PlayerPrefs.GetInt("TotalCoins") - FuelTankUpgradePrice)); 
                    PlayerPrefs.SetInt("FuelTankBarFill",PlayerPrefs.GetInt("FuelTankBarFill") + 1);
                    Debug.LogError(" FuelTankBarFill : " + PlayerPrefs.GetInt("FuelTankBarFill") + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt("TotalCoins"));
                    PurchasingText.color = Color.cyan;
                    PurchasingText.text = " FuelTankBarFill : " + PlayerPrefs.GetInt("FuelTankBarFill").ToString() + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt("TotalCoins").ToString();
                    Upgrade_FuelTank( PlayerPrefs.GetInt("FuelTankBarFill"));
                    MyAudioSource.PlayOneShot(MyClipSuccessinApp);
                }
                else
                {
        
                    PurchasingText.color = Color.cyan;
                    PurchasingText.text = " Fuel Tank Fully Upgraded ";
                    MyAudioSource.PlayOneShot(MyClipFailinApp);
                }
                break;
            case "BtnN2OUpgrade":
                if (PlayerPrefs.GetInt("N2OTankBarFill") <= 2)
                {
                    PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") - N2OTankUpgradePrice));
                    PlayerPrefs.SetInt("N2OTankBarFill",PlayerPrefs.GetInt("N2OTankBarFill") + 1);
                    Debug.LogError(" N2OTankBarFill : " + PlayerPrefs.GetInt("N2OTankBarFill") + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt("TotalCoins"));
                    PurchasingText.color = Color.cyan;
                    PurchasingText.text = " N2OTankBarFill : " + PlayerPrefs.GetInt("N2OTankBarFill").ToString() + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt("TotalCoins").ToString();
                    Upgrade_N2OTank(PlayerPrefs.GetInt("N2OTankBarFill"));
                    MyAudioSource.PlayOneShot(MyClipSuccessinApp);
                }
                else
                {
       
                    PurchasingText.color = Color.cyan;
                    PurchasingText.text = " N2O Tank Fully Upgraded ";
                    MyAudioSource.PlayOneShot(MyClipFailinApp);
                }    
                break;
            case "BtnWheelUpgrade":
                if (PlayerPrefs.GetInt("WheelPartBarFill") <= 2)
                {
                    PlayerPrefs.SetInt("TotalCoins",(PlayerPrefs.GetInt("TotalCoins") - WheelPartUpgradePrice)); 
                    PlayerPrefs.SetInt("WheelPartBarFill",PlayerPrefs.GetInt("WheelPartBarFill") + 1);
                    Debug.LogError(" WheelPartBarFill : " + PlayerPrefs.GetInt("WheelPartBarFill") + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt("TotalCoins"));
                    PurchasingText.color = Color.cyan;
                    PurchasingText.text = " WheelPartBarFill : " + PlayerPrefs.GetInt("WheelPartBarFill").ToString() + " Successfully Purchased \n Remaing Coins : " + PlayerPrefs.GetInt("TotalCoins").ToString();
                    Upgrade_WheelPart(PlayerPrefs.GetInt("WheelPartBarFill"));
                    MyAudioSource.PlayOneShot(MyClipSuccessinApp);
                }
                else
                {
                    PurchasingText.color = Color.cyan;
                    PurchasingText.text = "Wheels Parts Fully Upgraded ";
                    MyAudioSource.PlayOneShot(MyClipFailinApp);
                } 
                break; 
        }



    }


    /// <summary>
    /// Maps a saved level to the armor bar display: levels 1, 2 and 3 each activate only the
    /// matching bar and hide the other two.
    /// </summary>
    public virtual void Upgrade_ArmorPart( int  UpgradeNumber )
    {
        switch (UpgradeNumber)
        {
            case 1:
                ArmorBarFill1.SetActive(true);
                ArmorBarFill2.SetActive(false);
                ArmorBarFill3.SetActive(false);
                break;
            case 2:
                ArmorBarFill1.SetActive(false);
                ArmorBarFill2.SetActive(true);
                ArmorBarFill3.SetActive (false); 
                break; 
            case 3:
                ArmorBarFill1.SetActive(false);
                ArmorBarFill2.SetActive(false);
                ArmorBarFill3.SetActive(true);
                break; 
            // Level 0, or any value outside 1 to 3, leaves all three bars untouched and only
            // writes a log line.
            default:  
                Debug.Log ("Armor Upgrade Max");
                break;  
        } 
    } 
 
    /// <summary>
    /// Applies the same level-to-bar mapping as the armor method to the engine bars.
    /// </summary>
    public virtual void Upgrade_EnginePart(int UpgradeNumber)
    {
        switch (UpgradeNumber)
        {
                              
            case 1:
                EngineBarFill1.SetActive(true);
                EngineBarFill2.SetActive(false);
                EngineBarFill3.SetActive(false);
                break; 
          
            case 2:
                EngineBarFill1.SetActive(false);
                EngineBarFill2.SetActive(true);
                EngineBarFill3.SetActive(false); 
                break; 
          
            case 3:
                EngineBarFill1.SetActive(false);
                EngineBarFill2.SetActive(false);
                EngineBarFill3.SetActive(true);
                break;
            default :
                Debug.Log ("Engine Upgrade Max");
                break;  
        }   
    }


    /// <summary>
    /// Applies the same level-to-bar mapping as the armor method to the fuel tank bars.
    /// </summary>
    public virtual void Upgrade_FuelTank(int UpgradeNumber)
    {
        switch (UpgradeNumber)
        {
            case 1:
                FuelTankBarFill1.SetActive(true);
                FuelTankBarFill2.SetActive(false);
                FuelTankBarFill3.SetActive(false);
                break; 
            case 2:
                FuelTankBarFill1.SetActive(false);
                FuelTankBarFill2.SetActive(true);
                FuelTankBarFill3.SetActive(false);
                break;
            case 3:
                FuelTankBarFill1.SetActive(false);
                FuelTankBarFill2.SetActive(false);
                FuelTankBarFill3.SetActive(true);
                break;
            default :
                Debug.Log ("Fuel Tank Upgrade Max");
                break;
        }   
    }


    /// <summary>
    /// Applies the same level-to-bar mapping as the armor method to the N2O tank bars.
    /// </summary>
    public virtual void Upgrade_N2OTank( int UpgradeNumber) 
    {
        switch (UpgradeNumber)
        {
            case 1:
                N2OTankBarFill1.SetActive(true);
                N2OTankBarFill2.SetActive(false);
                N2OTankBarFill3.SetActive(false);
                break; 
            case 2:
                N2OTankBarFill1.SetActive(false);
                N2OTankBarFill2.SetActive(true);
                N2OTankBarFill3.SetActive(false); 
                break;
            case 3:
                N2OTankBarFill1.SetActive(false);
                N2OTankBarFill2.SetActive(false);
                N2OTankBarFill3.SetActive(true);
                break;
            default:
                Debug.Log("N2O Tank Upgrade Max");
                break;    
        }  
    }
    /// <summary>
    /// Applies the same level-to-bar mapping as the armor method to the wheel bars.
    /// </summary>
    public virtual void Upgrade_WheelPart(int UpgradeNumber)
    {
        switch (UpgradeNumber)
        {
            case 1:
                WheelPartBarFill1.SetActive(true);
                WheelPartBarFill2.SetActive(false);
                WheelPartBarFill3.SetActive(false);
                break;  
            case 2:
                WheelPartBarFill1.SetActive(false);
                WheelPartBarFill2.SetActive(true);
                WheelPartBarFill3.SetActive(false);
                break;
            case 3:
                WheelPartBarFill1.SetActive(false);
                WheelPartBarFill2.SetActive(false);
                WheelPartBarFill3.SetActive(true);
                break;
             default : 
                Debug.Log ("N2O Tank Upgrade Max");
                break; 
        }  
    }  
    public virtual void Main()
    {
    } 
} 
