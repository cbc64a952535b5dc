/*
 * Drives the end-of-level panel: each frame it casts a ray from the mouse through the UICamera on
 * a click, acts on the name of the collider hit, and then sets the panel's sprites from the shared
 * Save_score flags. The flags level_comp and level_failed give three states: won, failed, or in
 * play. Click handling and sprite choice both branch on these states, and level_comp is checked
 * first. Start clears both flags and hides fb_btn, so the panel begins in the in-play state until
 * other code sets a flag. Level 15 is the last: there the next slot is blanked and the title shows
 * game_complete.
 */
using UnityEngine;

public class level_complete : MonoBehaviour
{
    public Save_score saves;
    /// <summary>
    /// Scratch reference reused for every GameObject.Find lookup; yourSprite is overwritten the
    /// same way even though it is public.
    /// </summary>
    GameObject UI_target;
    public UISprite yourSprite;
    public GameObject UI_btn;
    public GameObject fb_btn;

    // Use this for initialization
    void Start()
    {
        saves.level_comp = false;
        saves.level_failed = false;
        fb_btn.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The camera is found by name every frame, so the scene must contain an object named
        // UICamera with a camera component.
        Camera ui_cam = GameObject.Find("UICamera").camera;
        RaycastHit hit;
        Ray ray = ui_cam.ScreenPointToRay(Input.mousePosition);

        // Only the frame the button goes down counts, so a held button does not repeat. The action
        // is chosen by the hit object's name, so renaming a button object in the scene disconnects
        // it.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            // Quit responds in every state, including play, because it is not gated by either
            // flag.
            if (hit.transform.name == "quit_btn")
            {
                Application.LoadLevel(0);
            }

            // Won is tested before failed, so if both flags were set the won actions would apply.
            if (saves.level_comp)
            {
                if (hit.transform.name == "more_btn")
                {
                    saves.more_games_fun();
                }
                if (hit.transform.name == "select_btn")
                {
                    // timeScale is global and stays as set across scene loads, so it is restored
                    // to 1 before leaving.
                    Time.timeScale = 1f;
                    saves.level_comp = false;
                    Application.LoadLevel("level_selection");
                }
                // Next only advances below 15. For example, current_lvl 14 becomes 15 and "levels"
                // loads. At 15 the click does nothing, which matches the blank next slot drawn for
                // that level.
                if (hit.transform.name == "next_btn" && saves.current_lvl < 15)
                {
                    Time.timeScale = 1f;
                    saves.level_comp = false;
                    saves.current_lvl++;
                    Application.LoadLevel("levels");
                }
            }
            else if (saves.level_failed)
            {
                if (hit.transform.name == "more_btn")
                {
                    saves.more_games_fun();
                }
                if (hit.transform.name == "select_btn")
                {
                    Time.timeScale = 1f;
                    saves.level_comp = false;
                    Application.LoadLevel("level_selection");
                }
                if (hit.transform.name == "next_btn" && saves.current_lvl < 15)
                {
                    // After a failure, the next button is drawn as skiplevel_btn and plays an
                    // interstitial ad instead of loading a level; current_lvl is not changed here.
                    VungleAd.Instance().PlayInterstitialAd();
                }
            }

            if (hit.transform.name == "reset_btn")
            {
                // Reset reloads the current scene by name in any state, and Start in the reloaded
                // copy clears both flags again.
                Application.LoadLevelAsync(Application.loadedLevelName);
            }
        }

        // Runs every frame whether or not there was a click, with five Find calls per branch. Each
        // named object must exist and be active, or Find returns null and the GetComponent call
        // throws.
        if (saves.level_comp)
        {
            fb_btn.SetActive(true);
            if (saves.current_lvl == 15)
            {
                UI_target = GameObject.Find("more_s");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "more_btn";

                UI_target = GameObject.Find("next_s");
                yourSprite = UI_target.GetComponent<UISprite>();
                // The last level has no following level, so the next slot gets the NONE sprite,
                // the same name the in-play state uses for every slot.
                yourSprite.spriteName = "NONE";

                UI_target = GameObject.Find("select_s");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "select_level_btn";

                UI_target = GameObject.Find("level_comp");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "game_complete";

                UI_target = GameObject.Find("back_s");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "back";
            }
            else
            {
                UI_target = GameObject.Find("more_s");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "more_btn";

                UI_target = GameObject.Find("next_s");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "next_btn";

                UI_target = GameObject.Find("select_s");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "select_level_btn";

                UI_target = GameObject.Find("level_comp");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "level_complete";

                UI_target = GameObject.Find("back_s");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "back";
            }
        }
        else if (saves.level_failed)
        {
            fb_btn.SetActive(true);

            UI_target = GameObject.Find("more_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "more_btn";

            UI_target = GameObject.Find("next_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "skiplevel_btn";

            UI_target = GameObject.Find("select_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "select_level_btn";

            UI_target = GameObject.Find("level_comp");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "failed";

            UI_target = GameObject.Find("back_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "back";
        }
        else
        {
            // In play, fb_btn is hidden and all five slots get NONE, but quit_btn and reset_btn
            // clicks are still handled above if their colliders are hit.
            fb_btn.SetActive(false);

            UI_target = GameObject.Find("more_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";

            UI_target = GameObject.Find("next_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";

            UI_target = GameObject.Find("select_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";

            UI_target = GameObject.Find("level_comp");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";

            UI_target = GameObject.Find("back_s");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }
    }
}
