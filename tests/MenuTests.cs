using UnityEngine;
using UnityEngine.SceneManagement;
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
        PlayerPrefs.SetInt("level", 4);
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
}
