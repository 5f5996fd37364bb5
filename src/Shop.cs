/*
 * Runs the shop and gift-games overlay and the reward buttons. On start it stores
 * RatingManager.feedText in PlayerPrefs; when that value changes, it resets the "Download" flag
 * and shows the unlem markers. Reward methods pass amounts to T_Money only when the AdsManager
 * call returns true. PlayerPrefs flags "Rate", "Download" and "Watch" persist across sessions, and
 * buttonGizle reads them one second after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    T_Money tMoney;
    public GameObject shopMenu;
    public GameObject giftGamesMenu;
    public GameObject upgradeMenu;
    public GameObject controlls;
    public GameObject buyButton;
    public GameObject lockButton;
    public GameObject rateButton;
    public GameObject downButton;


    public GameObject unlem;
    public GameObject unlem2;

    

    public AdsManager adsManager;

    // Start is called before the first frame update
    void Start()
    {
        adsManager = FindObjectOfType<AdsManager>();
        // On first run, "newGame" is seeded with the current feedText, so the check below does not
        // fire on a fresh install.
        if (PlayerPrefs.GetInt("ilkGiris") != 1)
        {
            PlayerPrefs.SetInt("ilkGiris", 1);
            PlayerPrefs.SetString("newGame", RatingManager.feedText);
            Debug.Log(PlayerPrefs.GetString("newGame"));
        }
        // A changed feedText clears "Download", so OpenShop and buttonGizle stop hiding the
        // download button.
        if (PlayerPrefs.GetString("newGame") != RatingManager.feedText)
        {
            PlayerPrefs.SetString("newGame", RatingManager.feedText);
            PlayerPrefs.SetString("Download", "False");
            Debug.Log(PlayerPrefs.GetString("newGame"));
            unlem.SetActive(true);
            unlem2.SetActive(true);
        }
        tMoney = FindObjectOfType<T_Money>();
        // tMoney is assigned first because the coroutine calls SetMoney after its wait.
        StartCoroutine(buttonGizle());
    }

    // Update is called once per frame
    void Update()
    {

        
    }

    public void OpenShop()
    {
        // Buy and lock are toggled unless the stored value for the selected car is 3; for example,
        // ID 2 reads key "Car2".
        if (PlayerPrefs.GetInt("Car" + FindObjectOfType<VehicleSelect>().ID.ToString()) != 3)
        {
            buyButton.SetActive(!buyButton.activeSelf);
            lockButton.SetActive(!lockButton.activeSelf);
        }

       


        if (PlayerPrefs.GetString("Rate") == "True")
        {
            rateButton.SetActive(false);
        }
        if (PlayerPrefs.GetString("Download") == "True")
        {
            downButton.SetActive(false);
        }
        

        // If another menu is already open, these objects are forced off rather than toggled.
        if (giftGamesMenu.activeSelf || upgradeMenu.activeSelf)
        {
            buyButton.SetActive(false);
            lockButton.SetActive(false);
            controlls.SetActive(false);
        }

        else
        {
            controlls.SetActive(!controlls.activeSelf);
        }
        shopMenu.SetActive(!shopMenu.activeSelf);
    }
    public void OpenGiftGames()
    {
        if (PlayerPrefs.GetInt("Car" + FindObjectOfType<VehicleSelect>().ID.ToString()) != 3)
        {
            buyButton.SetActive(!buyButton.activeSelf);
            lockButton.SetActive(!lockButton.activeSelf);
        }



        if (shopMenu.activeSelf || upgradeMenu.activeSelf)
        {
            buyButton.SetActive(false);
            lockButton.SetActive(false);
            controlls.SetActive(false);
        }

        else
        {
            controlls.SetActive(!controlls.activeSelf);
        }
        giftGamesMenu.SetActive(!giftGamesMenu.activeSelf);
    }


    

   

    public void Rewarded()
    {
        // No money is given unless Inter() returns true.
        if (!adsManager.Inter()) return;
        tMoney.SetMoney(200);
        tMoney.UpdateDisplay();
      
        
        
    }
    public void Rate()
    {
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
        // OpenShop hides the rate button on its next call once this flag is set.
        PlayerPrefs.SetString("Rate", "True");
        

    }
    public void Download()
    {
        if (!adsManager.StartAppRewarded()) return;
        PlayerPrefs.SetString("Download", "True");
        tMoney.SetMoney(600);
        tMoney.UpdateDisplay();
    }
    public void Watch()
    {
        // Only the flag is set here; buttonGizle passes 2000 on the next start, then resets it.
        if (PlayerPrefs.GetString("Watch") != "True")
        {
            PlayerPrefs.SetString("Watch", "True");
        }
    }


    IEnumerator buttonGizle()
    {
        yield return new WaitForSeconds(1);
        if (PlayerPrefs.GetString("Download") == "True")
        {
            downButton.SetActive(false);
            unlem.SetActive(false);
            unlem2.SetActive(false);
            // This runs on every start while "Download" stays "True".
            tMoney.SetMoney(10000);
            tMoney.UpdateDisplay();
        }
        if (PlayerPrefs.GetString("Watch") == "True")
        {
            tMoney.SetMoney(2000);
            tMoney.UpdateDisplay();
            PlayerPrefs.SetString("Watch", "False");
        }
    }
}
