using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : World
{
    menu_script Menu()
    {
        menu_script menu = Add<menu_script>("menu");
        Wire(menu, "menu_ob", "level_ob", "loading_ob");
        foreach (string name in Numbered("lock", 15).Skip(1))
        {
            Add<UISprite>(name).spriteName = "lock";
        }
        return menu;
    }

    [Fact]
    public void Main_menu_opens_only_unlocked_levels()
    {
        PlayerPrefs.SetInt("lvl_num", 3);
        menu_script menu = Menu();
        Host.Run();
        Assert.Equal("menu_ob", GameObject.Find("menu_ob")?.name);
        Assert.False(menu.level_ob.activeSelf);

        menu.play_fun();
        Assert.True(menu.level_ob.activeSelf);
        Assert.Equal(new[] { "NONE", "NONE", "lock" }, new[] { "lock2", "lock3", "lock4" }.Select(Sprite));
        menu.back_fun();
        Assert.True(menu.menu_ob.activeSelf);

        menu.lvl4();
        Assert.False(menu.loading_ob.activeSelf);
        menu.lvl3();
        Assert.Equal(3, saves.current_lvl);
        Assert.True(menu.loading_ob.activeSelf);
        Assert.Equal("levels", Loaded());
    }

    [Fact]
    public void Main_menu_skip_opens_level_panel_once_and_more_opens_the_store()
    {
        menu_script menu = Menu();
        Host.Run();
        menu.skip_fun();
        Assert.Equal(1, VungleAd.Instance().interstitialsPlayed);
        menu.more_fun();
        Assert.StartsWith("market://", Host.OpenedUrls.Single());

        scenes["menu"] = () => Menu();
        Host.Load("menu");
        Assert.True(Shown("level_ob") && !Shown("menu_ob"));
        Assert.False(saves.skip_menu);
        Host.Load("menu");
        Assert.True(Shown("menu_ob") && !Shown("level_ob"));
    }
}
