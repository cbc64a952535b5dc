/*
 * Checks the level flow: winning by stopping inside the Parking trigger, failing on empty fuel or
 * lost health, and refuelling at stations and zombies. It also covers the end panels of
 * GameManager and level_complete, the score digits and the stars label. Level builds the shared
 * scene from named objects and triggers. The tests then move the car, set save values or press
 * buttons, and assert on saves, Analytics hits, loaded scenes and which panels Panels reports as
 * shown. Contacts come from the stub Physics, so the box sizes chosen here decide when the car
 * counts as inside.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : World
{
    /// <summary>
    /// The car gets a rigidbody, so Physics.Step checks its contacts, and a unit box collider.
    /// Wheely and controls are there so a win can be seen to hide them.
    /// </summary>
    ParkingSpot Level()
    {
        GameManager manager = Add<GameManager>("manager");
        Wire(manager, "game_comp", "level_comp", "level_failed", "loading", "navigation");
        manager.healthbar = Add<UISlider>("healthbar").gameObject;
        Add<UISlider>("fuelbar");
        Make("Wheely");
        Make("controls");
        Trigger("Parking", 0);
        ParkingSpot spot = Add<ParkingSpot>("car");
        spot.gameObject.AddComponent<Rigidbody>();
        spot.gameObject.AddComponent<BoxCollider>();
        spot.manager = manager;
        spot.effect = Make("blood");
        return spot;
    }

    static GameObject Trigger(string name, float x)
    {
        // A 4 x 2 x 4 trigger has half-sizes 2, 1, 2. Against the car's unit box, the pair
        // overlaps while the centres are less than 2.5 apart along x and z and less than 1.5 along
        // y.
        BoxCollider box = Make(name, x, 0, 10).AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(4, 2, 4);
        return box.gameObject;
    }

    /// <summary>
    /// Lists the shown panels in this fixed order, joined by commas, so one string compares the
    /// whole panel state. It is empty when none is shown.
    /// </summary>
    static string Panels() =>
        string.Join(",", new[] { "game_comp", "level_comp", "level_failed", "loading", "navigation", "healthbar" }.Where(Shown));

    [Fact]
    public void Only_the_current_level_and_selected_car_are_set_up()
    {
        (saves.current_lvl, saves.selected_car) = (4, 2);
        Wire(Add<ChoseLevel>("levels"), Numbered("lvl", 15));
        Wire(Add<select_ca>("cars"), Numbered("car", 5));
        choose_car choose = Add<choose_car>("choose");
        (choose.car1, choose.cam1) = (Make("chosen_car"), Make("chosen_cam"));
        choose.car1.SetActive(false);
        choose.cam1.SetActive(false);
        Host.Run();
        Assert.Equal(new[] { "lvl4" }, Numbered("lvl", 15).Where(Shown));
        Assert.Equal(new[] { "car2" }, Numbered("car", 5).Where(Shown));
        Assert.True(Shown("chosen_car") && Shown("chosen_cam"));
    }

    [Fact]
    public void Stopping_in_the_spot_wins_saves_and_stops_the_level()
    {
        ParkingSpot spot = Level();
        // A time scale of 0 makes Time.deltaTime 0 in this stub. Even so, the fuel must fall by
        // about 1 over these 50 steps, and the fuel bar must follow it as a fraction.
        Time.timeScale = 0;
        Host.Run(50);
        Assert.InRange(spot.fuel, 98.9f, 99.1f);
        Assert.InRange(GameObject.Find("fuelbar").GetComponent<UISlider>().value, 0.989f, 0.991f);
        Assert.Equal(1, GameObject.Find("healthbar").GetComponent<UISlider>().value);

        // Centred on the trigger and standing still, the car parks: the win is recorded and saved,
        // and the level ends with the time scale left at 0.
        spot.transform.position = new Vector3(0, 0, 10);
        Host.Run();
        Assert.Equal(new[] { "Level 1 / Start", "Level 1 / Win" }, Analytics.gua.hits);
        Assert.Equal("level_comp", Panels());
        Assert.Equal(2, saves.lvl_num);
        Assert.False(Shown("Parking") || Shown("Wheely") || Shown("controls"));
        // housead(Clone) is a copy made by Instantiate, which appends (Clone) to a root copy's
        // name.
        Assert.True(Shown("housead(Clone)"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Only_a_slow_stop_wins_and_level_15_completes_the_game()
    {
        saves.current_lvl = saves.lvl_num = 15;
        ParkingSpot spot = Level();
        spot.transform.position = new Vector3(0, 0, 9);
        // At z 9 the car is 1 from the trigger's centre, and one step at speed 2 moves it only
        // 0.04. It stays inside but is too fast to win.
        spot.rigidbody.velocity = new Vector3(0, 0, 2);
        Host.Run();
        Assert.False(saves.level_comp);

        spot.rigidbody.velocity = Vector3.zero;
        // Stopped in the spot on level 15, the win shows game_comp in place of level_comp.
        Host.Run();
        Assert.Equal("game_comp", Panels());
    }

    [Fact]
    public void Running_out_of_fuel_fails_once_without_unlocking()
    {
        ParkingSpot spot = Level();
        // A sliver of fuel runs out within three steps. The single Lose hit and the unchanged
        // lvl_num show the failure happens once and unlocks nothing.
        spot.fuel = 0.01f;
        Host.Run(3);
        Assert.Equal(new[] { "Level 1 / Start", "Level 1 / Lose" }, Analytics.gua.hits);
        Assert.Equal("level_failed", Panels());
        Assert.Equal(1, saves.lvl_num);
        Assert.False(saves.level_comp);
    }

    [Fact]
    public void Stations_and_zombies_refuel_and_enemy_hits_cost_health_until_failure()
    {
        ParkingSpot spot = Level();
        Trigger("Gas_station", 20);
        GameObject zombie = Trigger("zombie", 40);
        // This is a solid box, not a trigger, so touching it sends OnCollisionEnter; setting the
        // tag on the collider sets its object's tag.
        Make("enemy", 60, 0, 10).AddComponent<BoxCollider>().tag = "Enemy";
        Host.Run();

        spot.fuel = 50;
        spot.transform.position = new Vector3(20, 0, 10);
        Host.Run();
        Assert.True(spot.fuel > 99.9f);
        spot.fuel = 50;
        spot.transform.position = new Vector3(40, 0, 10);
        Host.Run();
        Assert.True(spot.fuel > 99.9f);
        // Reaching the zombie also refuels, adds a star, hides the zombie and leaves a blood copy
        // at its place.
        Assert.Equal(1, saves.stars);
        Assert.False(zombie.activeSelf);
        Assert.Equal(new Vector3(40, 0, 10), GameObject.Find("blood(Clone)").transform.position);

        spot.transform.position = new Vector3(59, 0, 10);
        // At x 59 the boxes are exactly 1 apart, and the strict overlap test does not count that.
        // The velocity moves the car 10 x 0.02 = 0.2 in the step, to 0.8 apart, which overlaps.
        spot.rigidbody.velocity = new Vector3(10, 0, 0);
        Host.Run();
        Assert.Equal(80, spot.health);
        spot.health = 10;
        // A step away drops the pair from the touching set, so the next contact is a new
        // OnCollisionEnter rather than an ongoing contact that sends nothing.
        spot.transform.position = new Vector3(0, 0, -50);
        Host.Run();
        spot.transform.position = new Vector3(59, 0, 10);
        Host.Run();
        Assert.Equal("level_failed", Panels());
    }

    GameManager Manager()
    {
        GameManager manager = Add<GameManager>("manager");
        // Unlike Level, this wires the healthbar as a plain panel rather than a slider.
        Wire(manager, "game_comp", "level_comp", "level_failed", "loading", "navigation", "healthbar");
        return manager;
    }

    [Fact]
    public void End_panels_show_alone_and_next_goes_to_the_next_level()
    {
        GameManager manager = Manager();
        Host.Run();
        // At start only navigation and the health bar are shown; each init_ call below must hide
        // the rest, health bar included.
        Assert.Equal("navigation,healthbar", Panels());
        manager.init_level_failed();
        Assert.Equal("level_failed", Panels());
        manager.init_game_comp();
        Assert.Equal("game_comp", Panels());
        manager.init_level_comp();
        Assert.Equal("level_comp", Panels());

        (Time.timeScale, saves.level_comp, saves.current_lvl) = (0, true, 3);
        manager.next_fun();
        Assert.Equal((4, false, 1f), (saves.current_lvl, saves.level_comp, Time.timeScale));
        Assert.Equal("levels", Loaded());
    }

    [Fact]
    public void End_panel_buttons_retry_garage_menu_store_skip_and_stop_at_15()
    {
        GameManager manager = null;
        // Both scenes run the same builder, which replaces manager on each load. The calls below
        // therefore reach the newest manager, while first keeps the one from the start.
        scenes["levels"] = scenes["car_selection"] = () => manager = Manager();
        Host.Load("levels");
        GameManager first = manager;
        saves.current_lvl = 15;
        // Level 15 is the last, so next_fun neither moves on nor shows loading.
        manager.next_fun();
        Assert.Equal((15, false), (saves.current_lvl, Shown("loading")));
        manager.more_fun();
        Assert.Single(Host.OpenedUrls);
        manager.skip_fun();
        Assert.Equal(1, VungleAd.Instance().interstitialsPlayed);
        Assert.Equal("loading", Panels().Split(',')[0]);

        manager.try_fun();
        Assert.Equal("levels", Loaded());
        // The reload destroyed the first manager, and a destroyed object tests false.
        Assert.False(first);
        manager.garage_fun();
        Assert.Equal("car_selection", Loaded());
        manager.menu_fun();
        Assert.Equal("menu", Loaded());
    }

    [Fact]
    public void Score_counts_down_on_the_digits_and_is_stored_once()
    {
        foreach (string name in Numbered("num_", 4))
        {
            Add<UISprite>(name);
        }
        score_counter score = Add<score_counter>("score");
        score.timer = 1234.5f;
        Host.Run(2);
        Assert.Equal(new[] { "32outline_4", "32outline_3", "32outline_2", "32outline_1" }, Numbered("num_", 4).Select(Sprite));
        Host.Run(50);
        Assert.Equal(1232, score.current_score);

        (saves.level_comp, saves.current_lvl) = (true, 3);
        Host.Run();
        Assert.Equal(1232, saves.lvl3_score);
        Assert.All(Numbered("num_", 4).Select(Sprite), s => Assert.Equal("NONE", s));
        saves.current_lvl = 4;
        Host.Run();
        Assert.Equal(0, saves.lvl4_score);
    }

    [Fact]
    public void Stars_label_shows_the_stars()
    {
        Add<Stars_counter>("stars").gameObject.AddComponent<UILabel>();
        saves.stars = 7;
        Host.Run();
        Assert.Equal("7", Label("stars"));
    }

    void Panel()
    {
        UICamera("UICamera");
        foreach (string name in new[] { "more_s", "next_s", "select_s", "level_comp", "back_s" })
        {
            Add<UISprite>(name);
        }
        Wire(Add<level_complete>("panel"), "fb_btn");
    }

    /// <summary>
    /// Sprite names of the title, next and more sprites, in that order, so one assertion compares
    /// the panel.
    /// </summary>
    static string[] PanelSprites() => new[] { "level_comp", "next_s", "more_s" }.Select(Sprite).ToArray();

    [Fact]
    public void End_panel_sprites_follow_a_win_and_next_loads_the_next_level()
    {
        Panel();
        GameObject next = Button("next_btn", 0);
        Host.Run();
        Assert.Equal(new[] { "NONE", "NONE", "NONE" }, PanelSprites());
        Assert.False(Shown("fb_btn"));

        saves.level_comp = true;
        Host.Run();
        Assert.Equal(new[] { "level_complete", "next_btn", "more_btn" }, PanelSprites());
        Assert.True(Shown("fb_btn"));
        Click(next);
        Assert.Equal(2, saves.current_lvl);
        Assert.Equal("levels", Loaded());
    }

    [Fact]
    public void End_panel_on_level_15_blocks_next_and_after_failure_next_plays_an_ad()
    {
        Panel();
        GameObject next = Button("next_btn", 0), more = Button("more_btn", 20);
        Host.Run();
        (saves.current_lvl, saves.level_comp) = (15, true);
        Click(next);
        Assert.Equal(new[] { "game_complete", "NONE", "more_btn" }, PanelSprites());
        // On level 15, next only shows game_complete and blanks the next sprite. No scene loads,
        // so Loaded stays empty.
        Assert.Equal("", Loaded());

        (saves.current_lvl, saves.level_comp, saves.level_failed) = (2, false, true);
        // After a failure, next acts as skip: it plays an interstitial ad and keeps the level at
        // 2.
        Click(next);
        Assert.Equal(new[] { "failed", "skiplevel_btn", "more_btn" }, PanelSprites());
        Assert.Equal(1, VungleAd.Instance().interstitialsPlayed);
        Assert.Equal(2, saves.current_lvl);
        Click(more);
        Assert.Single(Host.OpenedUrls);
    }

    [Fact]
    public void End_panel_select_reset_and_quit_load_their_scenes()
    {
        // Each load rebuilds the panel and buttons. GameObject.Find passes over destroyed objects,
        // since activeInHierarchy is false for them, so each Click reaches a live button.
        scenes["levels"] = scenes["menu"] = () =>
        {
            Panel();
            Button("select_btn", 0);
            Button("reset_btn", 20);
            Button("quit_btn", 40);
        };
        Host.Load("levels");
        Click(GameObject.Find("reset_btn"));
        Assert.Equal("levels", Loaded());
        Click(GameObject.Find("quit_btn"));
        Assert.Equal("menu", Loaded());
        // select_btn is pressed only after level_failed is set, and must then load
        // level_selection.
        saves.level_failed = true;
        Click(GameObject.Find("select_btn"));
        Assert.Equal("level_selection", Loaded());
    }
}
