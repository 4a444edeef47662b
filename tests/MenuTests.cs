/*
 * Opens the Menu scene and checks level unlocking from PlayerPrefs, the level panel and its pages,
 * Escape handling, the more-game buttons fed by ConstantSdk.listMoreApp, and the rate and policy
 * links. Results are read from fake engine fields such as Application.openedUrls, Application.quit
 * and Input.keysDown.
 */
using SDK.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    MenuDemoControl Open()
    {
        SceneManager.LoadScene("Menu");
        Frames(1);
        return MenuDemoControl.Instance;
    }

    [Fact]
    public void MenuOpensWithSavedLevelsUnlocked()
    {
        // A saved level of 4 unlocks three slots labelled 01 to 03, with indexes 2 to 4; every
        // later slot shows a lock and hides its button.
        PlayerPrefs.SetInt("level", 4);
        // Time is paused first, so the test shows that opening the menu resets the time scale to
        // 1.
        Time.timeScale = 0f;
        var menu = Open();
        Assert.True(Sound("menu").isPlaying);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new[] { "01", "02", "03" }, menu.level.Where(l => l.btnlevel.activeSelf).Select(l => l.textLevel.text));
        Assert.Equal(new[] { 2, 3, 4 }, menu.level.Take(3).Select(l => l.index));
        Assert.All(menu.level.Skip(3), l => Assert.True(l.clock.activeSelf && !l.btnlevel.activeSelf));
        Assert.True(menu.lv1to10.activeSelf && !menu.lv11to20.activeSelf && !menu.lv21to30.activeSelf);
        Assert.False(menu.panelSLLV.activeSelf);
    }

    static void Escape()
    {
        // Each call presses Escape and runs one frame for the menu to react.
        Input.keysDown.Add(KeyCode.Escape);
        Frames(1);
    }

    static string Pages(MenuDemoControl menu) => string.Concat(new[] { menu.lv1to10, menu.lv11to20, menu.lv21to30 }.Select(p => p.activeSelf ? 1 : 0));

    static void Click(Image button) => button.GetComponent<Button>().onClick.Invoke();

    [Fact]
    public void LevelPanelOpensClosesAndPagesStayInRange()
    {
        var menu = Open();
        menu.Play();
        Assert.True(menu.panelSLLV.activeSelf);
        menu.back();
        Assert.False(menu.panelSLLV.activeSelf);
        menu.Play();
        Escape();
        Assert.False(menu.panelSLLV.activeSelf);
        // The first Escape only closes the open level panel; a second one, with no panel open,
        // quits.
        Assert.False(Application.quit);
        Escape();
        Assert.True(Application.quit);
        menu.btnNextLevel();
        // Pages writes the three page objects as a string of 0s and 1s; paging stops at the last
        // and first pages and does not wrap.
        Assert.Equal("010", Pages(menu));
        menu.btnNextLevel();
        menu.btnNextLevel();
        Assert.Equal("001", Pages(menu));
        menu.btnPreviewLevel();
        Assert.Equal("010", Pages(menu));
        menu.btnPreviewLevel();
        menu.btnPreviewLevel();
        Assert.Equal("100", Pages(menu));
    }

    [Fact]
    public void OpenSlotLoadsItsLevelAndLockedSlotDoesNothing()
    {
        var menu = Open();
        var music = Sound("menu");
        menu.Play();
        Frames(1);
        // Activating a locked slot's button is not enough; its click loads nothing.
        menu.level[1].btnlevel.SetActive(true);
        menu.level[1].btnlevel.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        menu.level[0].btnlevel.GetComponent<Button>().onClick.Invoke();
        Assert.False(music.isPlaying);
        // The first slot loads build index 2 and stops the menu music.
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void MoreGameButtonPairsOpenTheStorePagesOfThePackagesWhenTheRemoteListIsShort()
    {
        // One remote entry is too short a list, so the buttons use fixed package pages: the six
        // buttons open the three pages twice, with buttons n and n + 3 sharing a page.
        ConstantSdk.listMoreApp = new List<MoreApp> { new MoreApp() };
        var menu = Open();
        foreach (var button in new[] { menu.btn_mg1, menu.btn_mg2, menu.btn_mg3, menu.btn_mg4, menu.btn_mg5, menu.btn_mg6 })
            Click(button);
        var urls = new[] { "first", "second", "third" }.Select(p => "https://play.google.com/store/apps/details?id=com.example." + p);
        Assert.Equal(urls.Concat(urls), Application.openedUrls);
        Assert.True(Sound("click").isPlaying);
    }

    [Fact]
    public void RemoteMoreGameListGivesBothButtonsOfAPairItsIconAndUrl()
    {
        string icon = Path.GetTempFileName();
        // The file written here is expected to load as a texture 3 wide and 2 high.
        var png = new byte[24];
        png[19] = 3;
        png[23] = 2;
        File.WriteAllBytes(icon, png);
        // With three remote entries, entry i gives its icon and url to buttons i and i + 3, so
        // btn_mg5 shares btn_mg2's sprite and opens url 2.
        ConstantSdk.listMoreApp = Enumerable.Range(1, 3).Select(i => new MoreApp { icon = "file://" + icon, url = "https://example.com/" + i }).ToList();
        var menu = Open();
        // One extra frame lets the icon load finish.
        Frames(1);
        Assert.Equal(3, menu.btn_mg2.sprite.texture.width);
        Assert.Equal(2, menu.btn_mg2.sprite.texture.height);
        Assert.Same(menu.btn_mg2.sprite, menu.btn_mg5.sprite);
        Click(menu.btn_mg5);
        Click(menu.btn_mg3);
        Assert.Equal(new[] { "https://example.com/2", "https://example.com/3" }, Application.openedUrls);
        File.Delete(icon);
    }

    [Fact]
    public void RateOpensTheMarketPageAndPolicyItsPage()
    {
        // Rate builds its market link from Application.identifier.
        Application.identifier = "com.example.game";
        var menu = Open();
        menu.Rate();
        menu.btnPolicy();
        Assert.Equal(new[] { "market://details?id=com.example.game", "https://privacy-policy.example/home" }, Application.openedUrls);
    }

    [Fact]
    public void MoreGameButtonPlaysIdleThenRungWithinTwoSeconds()
    {
        var animator = Open().btn_mg1.GetComponent<Animator>();
        Assert.Equal("idle", animator.state);
        // Open's frame plus 38 more makes 0.78 s, and the state is still idle; 64 more reach 2.06
        // s, and it is rung.
        Frames(38);
        Assert.Equal("idle", animator.state);
        Frames(64);
        Assert.Equal("rung", animator.state);
    }
}
