/*
 * Holds game state shared across scenes; Awake keeps the object alive through scene loads, so
 * other scripts share its flags such as level_comp, level_failed and current_lvl. Only lvl_num and
 * stars are saved in PlayerPrefs. Start treats a stored lvl_num of 0, the PlayerPrefs default for
 * a missing key, as meaning no save exists.
 */
using UnityEngine;

public class Save_score : MonoBehaviour 
{
	public bool drifting;
	public int Letter;
	public int current_letter;
	public bool jump_next;
	public bool hit_now;
	public bool explode;
	public bool level_comp;
	public bool level_failed;
	public bool mute;
	public bool people_on;
	public int gem1;public int gem2;public int gem3;public int gem4;
	public bool skip_menu;
	
	public int current_score;
	public int lvl1_score;
	public int lvl2_score;
	public int lvl3_score;
	public int lvl4_score;
	public int lvl5_score;
	public int lvl6_score;
	public int lvl7_score;
	public int lvl8_score;
	public int lvl9_score;
	public int lvl10_score;
	public int lvl11_score;
	public int lvl12_score;
	public int lvl13_score;
	public int lvl14_score;
	public int lvl15_score;
	public int lvl16_score;
	public int lvl17_score;
	public int lvl18_score;
	public int lvl19_score;
	public int lvl20_score;
	
	public int stars;
	public int lvl_num = 1;
	
	public int selected_car = 1;
	
	public int current_lvl = 1;
	
	public string game_mode = "high";
	
	public int lang_setup = 1;//english, spanish, german, dutch
	
	void Awake () 
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	
	void Start()
	{
		if(PlayerPrefs.GetInt("lvl_num") == 0)
		{
			Debug.Log("Creating Save");
			// assign_vars writes preferences but leaves the fields untouched; their defaults
			// (lvl_num 1, stars 0) already match the values written.
			assign_vars();	
		}
		else
		{
			load_game();
			Debug.Log("Save Exist");
		}
	}
	
	void Update () 
	{
		
	}
	
	public void save_progress()
	{
		level_comp = true;
		// Only finishing the highest unlocked level unlocks the next one: with lvl_num 3,
		// finishing level 3 raises it to 4, while replaying level 2 leaves it at 3.
		if(current_lvl == lvl_num)
		{
			lvl_num += 1;	
		}	
		PlayerPrefs.SetInt("stars",stars);
		PlayerPrefs.SetInt("lvl_num",lvl_num);	
	}
	
	public void load_game()
	{
		lvl_num = PlayerPrefs.GetInt("lvl_num");
		stars = PlayerPrefs.GetInt("stars");
	}
	
	public void assign_vars()
	{
		PlayerPrefs.SetInt("lvl_num",1);	
		PlayerPrefs.SetInt("stars",0);	
	}
	
	public void more_games_fun()
	{
		try{
			Application.OpenURL("market://search?q=pub:JalbeRex");
		}
		catch{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=JalbeRex");
		}
	}
	
	public void sound_fun()
	{
		if(!mute)
		{
			mute = true;	
			audio.mute = true;
		}
		else
		{
			mute = false;	
			audio.mute = false;
		}
	}
}
