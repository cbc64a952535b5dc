/*
 * Runs the main menu and level-select screens by toggling three panel objects: menu_ob, level_ob
 * and loading_ob. The public methods are button callbacks. Play and back swap the menu and level
 * panels. Each lvlN handler passes its level number to level_selected only once the saved progress
 * lvl_num has reached it. Each language handler stores a code in saves.lang_setup and reloads the
 * scene. Start loads the saved game, then opens directly on level select if saves.skip_menu was
 * set before the load, and otherwise shows the menu. Every frame detect_levels blanks the lock
 * sprite of each level unlocked so far.
 */
using UnityEngine;

public class menu_script : MonoBehaviour
{

    public Save_score saves;
     /// <summary>
     /// Scratch reference reused for each lock lookup in detect_levels.
     /// </summary>
     GameObject UI_target;
    public UISprite yourSprite;
    public GameObject menu_ob;
    public GameObject level_ob;
    public GameObject loading_ob;
    // Use this for initialization
    void Start()
    {
        // Must run before lvl_num and skip_menu are read below, so that they hold stored values.
        saves.load_game();
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run level 1 is recorded as
        // unlocked, both in PlayerPrefs and in saves.
        if(PlayerPrefs.GetInt("lvl_num") == 0)
        {
            PlayerPrefs.SetInt("lvl_num", 1);
            saves.lvl_num = 1;
        }

        // skip_menu is a one-shot flag: it is cleared here, so only the next load of this scene
        // opens on level select. skip_fun is what sets it.
        if(saves.skip_menu == true)
        {
            menu_ob.SetActive(false);
            level_ob.SetActive(true);
            loading_ob.SetActive(false);
            saves.skip_menu = false;
        }
        else
        {
            menu_ob.SetActive(true);
            level_ob.SetActive(false);
            loading_ob.SetActive(false);
        }
       
    }

    // Update is called once per frame
    void Update()
    {
        // Locks are rechecked every frame, so a lvl_num change made while this scene is open is
        // shown without reloading.
        detect_levels();
    }

    public void play_fun()
    {
        menu_ob.SetActive(false);
        level_ob.SetActive(true);
        // Refreshing here clears the locks on the first frame the level panel is shown.
        detect_levels();
    }

    public void back_fun()
    {
        menu_ob.SetActive(true);
        level_ob.SetActive(false);
    }

    public void more_fun()
    {
        saves.more_games_fun();
    }
    public void skip_fun()
    {

        // The flag is set before the ad plays and no scene is loaded here, so whenever this scene
        // loads next it opens on level select.
        saves.skip_menu = true;
        VungleAd.Instance().PlayInterstitialAd();
        
       
    }
    public void en_lang()
    {

        // Codes are 1 for en_lang, 2 for es_lang, 3 for ge_lang and 4 for du_lang. Choosing the
        // language already set does nothing, which avoids a needless reload.
        if(saves.lang_setup != 1)
        {
            saves.lang_setup = 1;
            loading_ob.SetActive(true);
            // The language change takes effect by reloading this scene, with the loading panel
            // shown meanwhile. skip_menu is normally false by now, so the scene reopens on the
            // main menu.
            Application.LoadLevel(Application.loadedLevel);
        }
        
    }
    public void es_lang()
    {
        if (saves.lang_setup != 2)
        {
            saves.lang_setup = 2;
            loading_ob.SetActive(true);
            Application.LoadLevel(Application.loadedLevel);
        }
      
    }
    public void ge_lang()
    {
        if (saves.lang_setup != 3)
        {
            saves.lang_setup = 3;
            loading_ob.SetActive(true);
            Application.LoadLevel(Application.loadedLevel);
        }
        
    }
    public void du_lang()
    {
        
        if (saves.lang_setup != 4)
        {
            saves.lang_setup = 4;
            loading_ob.SetActive(true);
            Application.LoadLevel(Application.loadedLevel);
        }

    }


    public void lvl1()
    {
        // No check is needed, because Start guarantees lvl_num is at least 1.
        level_selected(1);
    }

    public void lvl2()
    {
        // lvl_num is the highest unlocked level. For example, with lvl_num 3 the lvl2 and lvl3
        // buttons work and lvl4 does nothing.
        if (saves.lvl_num >= 2)
        {
            level_selected(2);
        }
    }
    public void lvl3()
    {
        if (saves.lvl_num >= 3)
        {
            level_selected(3);
        }
    }
    public void lvl4()
    {
        if (saves.lvl_num >= 4)
        {
            level_selected(4);
        }
    }
    public void lvl5()
    {
        if (saves.lvl_num >= 5)
        {
            level_selected(5);
        }

    }
    public void lvl6()
    {
        if (saves.lvl_num >= 6)
        {
            level_selected(6);
        }
    }
    public void lvl7()
    {
        if (saves.lvl_num >= 7)
        {
            level_selected(7);
        }
    }
    public void lvl8()
    {
        if (saves.lvl_num >= 8)
        {
            level_selected(8);
        }
    }
    public void lvl9()
    {
        if (saves.lvl_num >= 9)
        {
            level_selected(9);
        }
    }
    public void lvl10()
    {
        if (saves.lvl_num >= 10)
        {
            level_selected(10);
        }
    }
    public void lvl11()
    {
        if (saves.lvl_num >= 11)
        {
            level_selected(11);
        }

    }
    public void lvl12()
    {
        if (saves.lvl_num >= 12)
        {
            level_selected(12);
        }
    }
    public void lvl13()
    {
        if (saves.lvl_num >= 13)
        {
            level_selected(13);
        }
    }
    public void lvl14()
    {
        if (saves.lvl_num >= 14)
        {
            level_selected(14);
        }
    }
    public void lvl15()
    {
        if (saves.lvl_num >= 15)
        {
            level_selected(15);
        }
    }

    public void level_selected(int num)
    {
        // The choice is kept in saves.current_lvl, the same field level_complete reads and
        // increments later.
        saves.current_lvl = num;

        level_ob.SetActive(false);
        loading_ob.SetActive(true);
        Application.LoadLevel("Levels");
    }

    /// <summary>
    /// For each n from 2 to 15 with lvl_num &gt;= n, sets the sprite of lockn to NONE. For example,
    /// lvl_num 4 clears lock2, lock3 and lock4 and leaves lock5 to lock15 alone. Locks are never
    /// restored here, so a lower lvl_num does not re-lock a level. GameObject.Find returns only
    /// active objects, so each cleared lock must be active when this runs.
    /// </summary>
    void detect_levels()
    {

        if(saves.lvl_num>=2)
        {
            UI_target = GameObject.Find("lock2");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 3)
        {
            UI_target = GameObject.Find("lock3");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 4)
        {
            UI_target = GameObject.Find("lock4");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }
        if (saves.lvl_num >= 5)
        {
            UI_target = GameObject.Find("lock5");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 6)
        {
            UI_target = GameObject.Find("lock6");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 7)
        {
            UI_target = GameObject.Find("lock7");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 8)
        {
            UI_target = GameObject.Find("lock8");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 9)
        {
            UI_target = GameObject.Find("lock9");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 10)
        {
            UI_target = GameObject.Find("lock10");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 11)
        {
            UI_target = GameObject.Find("lock11");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 12)
        {
            UI_target = GameObject.Find("lock12");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 13)
        {
            UI_target = GameObject.Find("lock13");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 14)
        {
            UI_target = GameObject.Find("lock14");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }

        if (saves.lvl_num >= 15)
        {
            UI_target = GameObject.Find("lock15");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }
    }
}
