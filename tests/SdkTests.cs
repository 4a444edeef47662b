/*
 * Checks the SDK layer against a recorded Java bridge. With Application.platform set to Android,
 * ad controls and SDK calls are logged in AndroidJavaObject.calls, and listener proxies are
 * invoked by hand to raise C# events. On the default platform nothing reaches the bridge, and
 * dummy clients write to the console.
 */
using SDK.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SdkTests : EngineTest
{
    /// <summary>
    /// The most recent bridge call, as class, static flag, method and arguments.
    /// </summary>
    static (string className, bool isStatic, string method, object[] args) LastCall => AndroidJavaObject.calls.Last();

    [Fact]
    public void DemoScreenWiresMoreGamesBannersAdsAndEscape()
    {
        Application.platform = RuntimePlatform.Android;
        ConstantSdk.listMoreApp = new List<MoreApp> { new MoreApp(), new MoreApp() };
        // Demo is registered for this test only, alongside the scenes that EngineTest registers.
        SceneManager.scenes.Add(("Demo", Scenes.BuildDemo));
        SceneManager.LoadScene("Demo");
        Frames(1);
        var demo = Scenes.demo;
        foreach (var button in new[] { demo.btn_mg1, demo.btn_mg2, demo.btn_mg3 })
            button.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(new[] { "com.example.moregame.first", "com.example.moregame.second", "com.example.moregame.third" }, Application.openedUrls);
        demo.ShowBanner();
        demo.ShowBanner();
        // Each ShowBanner call passes a growing count as the second argument: 1, then 2.
        Assert.Equal(new object[] { 1, 2 }, AndroidJavaObject.calls.Where(c => c.method == "showBanner").Select(c => c.args[1]));
        demo.gamePlayOnclick();
        Assert.Equal(("a.a.AdConfig", "loadAndShowAds", "game_over"), (LastCall.className, LastCall.method, LastCall.args[0]));
        Input.keysDown.Add(KeyCode.Escape);
        Frames(1);
        Assert.True(Application.quit);
    }

    [Fact]
    public void OnAndroidControlsCallTheBridgeAndNativeCallbacksRaiseEvents()
    {
        Application.platform = RuntimePlatform.Android;
        Application.identifier = "com.example.game";
        new BannerAdControl().showBanner(3);
        // showBanner is a static call whose first argument is the Activity and whose second is the
        // position.
        Assert.Equal(("a.a.AdConfig", true, "showBanner", "android.app.Activity", 3),
            (LastCall.className, LastCall.isStatic, LastCall.method, LastCall.args[0].ToString(), LastCall.args[1]));

        var interstitial = new InterstitialAdControl();
        var events = new List<string>();
        interstitial.AdLoaded += (s, e) => events.Add("loaded " + e.param);
        interstitial.AdError += (s, e) => events.Add("error " + e.param + " " + e.error);
        interstitial.AdDismissed += (s, e) => events.Add("dismissed " + e.param);
        interstitial.setAdListener();
        // The listener proxy is the only argument of setAdListener's bridge call; invoking its
        // methods by name plays the native callbacks.
        var listener = (AndroidJavaProxy)LastCall.args[0];
        Assert.Equal("a.a.AdsListener", listener.javaInterface);
        listener.Invoke("onLoaded", new object[] { "p" });
        listener.Invoke("onError", new object[] { "p", "no fill" });
        listener.Invoke("onDismissed", new object[] { "p" });
        Assert.Equal(new[] { "loaded p", "error p no fill", "dismissed p" }, events);

        var rewarded = new RewaredAdControl();
        rewarded.AdRewardedFinish += (s, e) => events.Add("rewarded");
        rewarded.setRewardedVideoListener();
        Assert.Equal("a.a.Rewarded", LastCall.className);
        ((AndroidJavaProxy)LastCall.args[0]).Invoke("onRewarded", new object[0]);
        Assert.Equal("rewarded", events.Last());

        // RateGame on Android opens exactly one market link, built from the identifier.
        ConstantSdk.sdkControl.RateGame();
        Assert.Equal("market://details?id=com.example.game", Application.openedUrls.Single());
    }

    [Fact]
    public void OnTheDesktopControlsUseDummyClientsAndExitAppReachesTheClient()
    {
        // Console output is captured and restored in finally, so a failing call cannot leave it
        // redirected.
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            new BannerAdControl().showBanner(3);
            new InterstitialAdControl().loadAndShowAds("game_over");
            new RewaredAdControl().showRewarded();
            new SDKControl().exitApp();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Empty(AndroidJavaObject.calls);
        Assert.Contains("position = 3", log.ToString());
        Assert.Contains("Dummy exit App", log.ToString());
        // exitApp logs its dummy exit, and no dummy SDK start is logged.
        Assert.DoesNotContain("Dummy start SDK", log.ToString());
    }
}
