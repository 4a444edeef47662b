/*
 * Runs a demo scene for the ad and SDK wrappers. On start it logs the rating-dialog payload,
 * creates the banner and interstitial controls, and registers the interstitial listener. It then
 * wires three cross-promotion buttons, either to downloaded icons and list URLs or to fixed
 * fallback targets. Its public methods are UI hooks that log an event, open the rating page, show
 * interstitials or a banner. Update maps Escape to an exit ad when one is loaded, or else to
 * quitting. Every SDK call goes through the shared ConstantSdk.sdkControl, which is dereferenced
 * without a check and so must already be assigned.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SDK;
using SDK.Android;
using SDK.Common;
using SDK.Api;

public class DemoScript : MonoBehaviour {
    private static SDKControl sdkControl = null;
    private static int countPlay = 0;
    private InterstitialAdControl interAdControl;
    private BannerAdControl bannerAd;
    private bool isLoadedPlayGame;
    public Image btn_mg1;
    public Image btn_mg2;
    public Image btn_mg3;

    /// <summary>
    /// Incremented before each ShowBanner call and passed as the banner position, so the first call
    /// sends 1 and the second sends 2.
    /// </summary>
    private int countbanner = 0;
    // Use this for initialization
    void Start()
    {
        // An empty string means there is no rating payload; any other value is only logged here.
        string rateJson = ConstantSdk.sdkControl.getRatingDialog();


        if (rateJson != string.Empty)
        {
            Debug.Log("Content Rate : " + rateJson);
        }
        else
        {
            Debug.Log("Không ép rate");
        }

        bannerAd = new BannerAdControl();
        interAdControl = new InterstitialAdControl();
        // setAdListener hands this control to the client as the callback target, so native load
        // results can reach the AdLoaded event subscribed on the next line.
        interAdControl.setAdListener();
        interAdControl.AdLoaded += HandleAdLoaded;
      


        // Indexes 0 to 2 are read, so the list needs at least three entries.
        if (ConstantSdk.listMoreApp != null && ConstantSdk.listMoreApp.Count >= 3)
        {
            StartCoroutine(DisplayMoregame(ConstantSdk.listMoreApp[0].icon, btn_mg1));
            StartCoroutine(DisplayMoregame(ConstantSdk.listMoreApp[1].icon, btn_mg2));
            StartCoroutine(DisplayMoregame(ConstantSdk.listMoreApp[2].icon, btn_mg3));

            // Each listener reads listMoreApp when clicked, not when registered, so later changes
            // to the static list change the opened target.
            btn_mg1.GetComponent<Button>().onClick.AddListener(delegate {
                OnClickMoregame(ConstantSdk.listMoreApp[0].url);
            });

            btn_mg2.GetComponent<Button>().onClick.AddListener(delegate {
                OnClickMoregame(ConstantSdk.listMoreApp[1].url);
            });
            btn_mg3.GetComponent<Button>().onClick.AddListener(delegate {
                OnClickMoregame(ConstantSdk.listMoreApp[2].url);
            });

        }
        else
        {
            btn_mg1.GetComponent<Button>().onClick.AddListener(delegate {
                // Fallback targets used when no full cross-promotion list is loaded.
                OnClickMoregame("com.example.moregame.first");
            });

            btn_mg2.GetComponent<Button>().onClick.AddListener(delegate {
                OnClickMoregame("com.example.moregame.second");
            });
            btn_mg3.GetComponent<Button>().onClick.AddListener(delegate {
                OnClickMoregame("com.example.moregame.third");
            });
        }
    }


    // Coroutine lấy hình ảnh về để hiển thị more app
    IEnumerator DisplayMoregame(string url, Image img)
    {
        // Yielding the WWW suspends the coroutine until the download ends. The sprite then covers
        // the whole texture, with its pivot at the bottom-left corner (Vector2.zero).
        WWW www = new WWW(url);
        yield return www;
        img.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), Vector2.zero);
        www.Dispose();
        Debug.Log("Lay dc data anh");
    }

    // Handle more app click
    public void OnClickMoregame(string url)
    {
        Application.OpenURL(url);
    }
	void Awake () {
    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // In Unity, Escape is also the Android back key. A loaded exit ad takes precedence,
            // and the app quits directly only when none is ready.
            if (ConstantSdk.sdkControl.isExitAdsLoad())
            {
                ConstantSdk.sdkControl.showExitAds();
            }
            else
            {
                Application.Quit();
            } 
        }

	}


    public void LogEventTest()
    {
        ConstantSdk.sdkControl.LogEventFirebase("Level_10", "Play_game");
    }

    public void RateGame()
    {
        ConstantSdk.sdkControl.LogEventFirebase("Rate_button", "Click_button");
        ConstantSdk.sdkControl.RateGame();
    }

    public void gamePlayOnclick()
    {
        // The string is passed unchanged to the interstitial client as its param.
        interAdControl.loadAndShowAds("game_over");

    }
    public void ShowTimeAds(){
        interAdControl.showTimeAds();
    }
    public void ShowBanner(){
        countbanner += 1;
        bannerAd.showBanner(countbanner);
    }

    public void HandleAdLoaded(object sender,AdListenerEventAgr args){
    }
    public void HandleAdError(object sender, AdListenerEventAgr args)
    {
    }
    public void HandleAdDismissed(object sender, AdListenerEventAgr args)
    {
    }

}
