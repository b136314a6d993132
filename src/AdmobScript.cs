/*
 * Shows an interstitial ad after every 300 seconds of play, and counts play time across sessions.
 * Start sets the static show timer from the seconds saved in PlayerPrefs. Update adds 30 to that
 * saved total every 30 seconds. Once 300 seconds have passed, Update requests an ad and clears the
 * saved total. The ad is shown as soon as its load event fires, and PRO_VERSION blocks every
 * request.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdmobScript : MonoBehaviour {
	
	float aTimeToSave;
	
	/// <summary>
	/// This is static so it survives scene reloads, and Start seeds it only while it is still 0.
	/// </summary>
	public static float aTimeToShow;

	private const string ADMOB_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	private InterstitialAd interstitial;
	
	public static bool PRO_VERSION=false;
	
	private float timeToShow = 300f;
	private float timeToSaveTime = 30f;
	
	// Use this for initialization
	void Start () {		
		if (PRO_VERSION){
			return;
		}
		// Subtracting the seconds saved by earlier sessions counts them toward the interval: with
		// 120 saved, the first ad comes 180 seconds after this Start.
		if (aTimeToShow==0){
			aTimeToShow = Time.time;
			aTimeToShow-= PlayerPrefs.GetFloat("Time.oldTimeEnlapsed");
		}
		aTimeToSave = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if ((Time.time-aTimeToShow)>=timeToShow){
			aTimeToShow = Time.time;
			RequestInterstitial();	
			// The banked time has been used up by this ad, so the count starts again from zero.
			PlayerPrefs.SetFloat("Time.oldTimeEnlapsed",0f);	
		}
		if ((Time.time-aTimeToSave)>=timeToSaveTime){
			aTimeToSave = Time.time;
			// Play time is banked in 30-second steps, so up to 30 seconds of play since the last
			// step is lost if the app closes.
			PlayerPrefs.SetFloat("Time.oldTimeEnlapsed",PlayerPrefs.GetFloat("Time.oldTimeEnlapsed")+this.timeToSaveTime);	
		}	
		
	}

    private void RequestInterstitial()
    {			
		if (PRO_VERSION){
			return;
		}
        // Release the previous interstitial.
        if (this.interstitial != null)
        {
            // The previous ad object is destroyed before a new one replaces it.
            this.interstitial.Destroy();
        }
        // Create an interstitial.
        this.interstitial = new InterstitialAd(ADMOB_UNIT_ID);
        // Register for ad events.
		this.interstitial.AdLoaded += HandleInterstitialLoaded;
		this.interstitial.AdClosing 	+= HandleInterstitialOpened;
		this.interstitial.AdClosed 	+= HandleInterstitialClosed;
        // Load an ad.
        this.interstitial.LoadAd(createAdRequest());
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        // Showing from the load handler makes each request display as soon as it is ready.
        ShowInterstitial();
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
       
    }
	
	 // Returns an ad request with custom ad targeting.
  private AdRequest createAdRequest() {
    return new AdRequest.Builder()
        .AddTestDevice(AdRequest.TestDeviceSimulator)
        .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
        .AddKeyword("game")
        .SetGender(Gender.Male)
        .SetBirthday(new DateTime(1985, 1, 1))
        .TagForChildDirectedTreatment(false)
        .AddExtra ("color_bg", "9B30FF")
        .Build();
  }
 

    private void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {			
            MonoBehaviour.print("Interstitial is not ready yet.");
        }
    }
}
