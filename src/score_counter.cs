/*
 * While a level is in progress in the "high" game mode, counts the score down from timer and draws
 * it as four digit sprites, num_1 to num_4. Once saves.level_comp is set, it stores the final
 * score a single time in the per-level field for current_lvl and blanks the digits. The digits are
 * split from current_score at the top of each frame, before the score is updated, so the display
 * shows the previous frame's value. Nothing here sets timer except the countdown, so its starting
 * value must come from outside.
 */
using UnityEngine;

public class score_counter : MonoBehaviour
{
    public Save_score saves;
    GameObject UI_target;
    public UISprite yourSprite;
    public int current_score;
    public int num1;
    public int num2;
    public int num3;
    public int num4;
    /// <summary>
    /// Counts down at twice real time. For example, 100 reaches 0 after about 50 seconds at any
    /// frame rate.
    /// </summary>
    public float timer;
    /// <summary>
    /// Private and false at start, so each instance stores its score at most once.
    /// </summary>
    bool score_submited;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Splits the score into its ones, tens, hundreds and thousands digits. For 1234: num1 = 4;
        // num2 = (34-4)/10 = 3; num3 = (234-4-3)/100 = 2; num4 = (1234-4-3-2)/1000 = 1.
        // Subtracting the raw lower digits still works, because what is left over stays below the
        // divisor and integer division drops it. Scores of 10000 or more lose their higher digits,
        // so 12345 shows 2345.
        num1 = current_score % 10;
        num2 = ((current_score % 100) - num1) / 10;
        num3 = ((current_score % 1000) - num1 - num2) / 100;
        num4 = ((current_score % 10000) - num1 - num2 - num3) / 1000;

        // In any mode other than "high", nothing is drawn or counted while the level is in
        // progress.
        if (saves.level_comp == false)
        {
            if (saves.game_mode == "high")
            {
                UI_target = GameObject.Find("num_1");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "32outline_" + num1;

                UI_target = GameObject.Find("num_2");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "32outline_" + num2;

                UI_target = GameObject.Find("num_3");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "32outline_" + num3;

                UI_target = GameObject.Find("num_4");
                yourSprite = UI_target.GetComponent<UISprite>();
                yourSprite.spriteName = "32outline_" + num4;
                // The guard keeps timer from decreasing once it reaches 0, but the last step can
                // overshoot. For example, 0.01 minus 0.03 gives -0.02, and the int cast truncates
                // toward zero, so the score shows 0.
                if (timer > 0)
                {
                    timer -= (Time.deltaTime * 2);
                }

                current_score = (int)timer;
            }
        }
        else
        {
            // Fields exist for levels 1 to 20; a current_lvl outside that range stores nothing.
            // The stored value is the score from the frame before level_comp was seen.
            if (score_submited == false && saves.game_mode == "high")
            {
                score_submited = true;
         
                if (saves.current_lvl == 1)
                {
                    saves.lvl1_score = current_score;
                }
                if (saves.current_lvl == 2)
                {
                    saves.lvl2_score = current_score;
                }
                if (saves.current_lvl == 3)
                {
                    saves.lvl3_score = current_score;
                }
                if (saves.current_lvl == 4)
                {
                    saves.lvl4_score = current_score;
                }
                if (saves.current_lvl == 5)
                {
                    saves.lvl5_score = current_score;
                }
                if (saves.current_lvl == 6)
                {
                    saves.lvl6_score = current_score;
                }
                if (saves.current_lvl == 7)
                {
                    saves.lvl7_score = current_score;
                }
                if (saves.current_lvl == 8)
                {
                    saves.lvl8_score = current_score;
                }
                if (saves.current_lvl == 9)
                {
                    saves.lvl9_score = current_score;
                }
                if (saves.current_lvl == 10)
                {
                    saves.lvl10_score = current_score;
                }
                if (saves.current_lvl == 11)
                {
                    saves.lvl11_score = current_score;
                }
                if (saves.current_lvl == 12)
                {
                    saves.lvl12_score = current_score;
                }
                if (saves.current_lvl == 13)
                {
                    saves.lvl13_score = current_score;
                }
                if (saves.current_lvl == 14)
                {
                    saves.lvl14_score = current_score;
                }
                if (saves.current_lvl == 15)
                {
                    saves.lvl15_score = current_score;
                }
                if (saves.current_lvl == 16)
                {
                    saves.lvl16_score = current_score;
                }
                if (saves.current_lvl == 17)
                {
                    saves.lvl17_score = current_score;
                }
                if (saves.current_lvl == 18)
                {
                    saves.lvl18_score = current_score;
                }
                if (saves.current_lvl == 19)
                {
                    saves.lvl19_score = current_score;
                }
                if (saves.current_lvl == 20)
                {
                    saves.lvl20_score = current_score;
                }
            }


            // Once the level is complete, the digits are blanked every frame in any game mode.
            UI_target = GameObject.Find("num_1");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";

            UI_target = GameObject.Find("num_2");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";

            UI_target = GameObject.Find("num_3");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";

            UI_target = GameObject.Find("num_4");
            yourSprite = UI_target.GetComponent<UISprite>();
            yourSprite.spriteName = "NONE";
        }
    }
}
