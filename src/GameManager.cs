/*
 * Holds six UI panels and sets a fixed pattern of visible panels for play (Start), game complete,
 * level complete and level failed. Navigation and the health bar show only during play. Functions
 * that change scene show the loading panel first.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public GameObject game_comp , level_comp , level_failed , loading , navigation ,healthbar;
	public Save_score saves;
	void Start () 
	{
	game_comp.SetActive(false);
	level_comp.SetActive(false);
	level_failed.SetActive(false);
	loading.SetActive(false);
	navigation.SetActive(true);
	healthbar.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	}
	public  void init_game_comp()
	{
	game_comp.SetActive(true);
	level_comp.SetActive(false);
	level_failed.SetActive(false);
	loading.SetActive(false);
	navigation.SetActive(false);
	healthbar.SetActive(false);
	}
	public  void init_level_comp()
	{
	game_comp.SetActive(false);
	level_comp.SetActive(true);
	level_failed.SetActive(false);
	loading.SetActive(false);
	navigation.SetActive(false);
	healthbar.SetActive(false);
	}
	public  void init_level_failed()
	{
	game_comp.SetActive(false);
	level_comp.SetActive(false);
	level_failed.SetActive(true);
	loading.SetActive(false);
	navigation.SetActive(false);
	healthbar.SetActive(false);
	}
	public void garage_fun()
	{
		loading.SetActive(true);
	    Application.LoadLevel("car_selection");
	}
	public  void menu_fun()
	{
		loading.SetActive(true);
	   Application.LoadLevel("menu");
	}
	public  void more_fun()
	{
		saves.more_games_fun();
	}
	public  void next_fun()
	{
		// Advances only below level 15; at 15 the call does nothing, not even show the loading
		// panel.
		if (saves.current_lvl <15)
		{
		loading.SetActive(true);
		// Time.timeScale survives scene loads, so it is restored before loading; the shared
		// completion flag is cleared so the next level starts incomplete.
		Time.timeScale =1;
		saves.level_comp = false;
		saves.current_lvl ++;
		Application.LoadLevel("levels");
		}
	}
	public  void try_fun()
	{
	loading.SetActive(true);
		// Reloads the scene that is running now, by name, without blocking.
		Application.LoadLevelAsync(Application.loadedLevelName);
	}
	public  void skip_fun()
	{
		loading.SetActive(true);
		// Shows the loading panel and plays an interstitial ad; no scene is loaded here.
		VungleAd.Instance().PlayInterstitialAd();
	}
}
