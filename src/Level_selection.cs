/*
 * Runs the level-selection screen. On start, it hides the loading indicator and puts a lock sprite
 * over levels 2 to 20, then clears the locks of every level up to the unlocked count held in the
 * shared Save_score object. On each frame with a left-button press, it casts a ray from the UI
 * camera through the mouse position and acts on the name of the first object hit. Utility buttons
 * toggle sound, change scene, open the more-games link or play an ad. Numbered buttons call
 * level_selected only when that level is unlocked, which records the choice in Save_score and
 * loads the gameplay scene. saves must be assigned before Start, because detect_level reads it at
 * once.
 */
using UnityEngine;

public class Level_selection : MonoBehaviour 
{
	/// <summary>
	/// Shared progress object, which survives scene loads through its own DontDestroyOnLoad; this
	/// script reads lvl_num from it and writes current_lvl.
	/// </summary>
	public Save_score saves;
	/// <summary>
	/// Scratch reference that every GameObject.Find result is written into; it carries no meaning
	/// from one lookup to the next.
	/// </summary>
	private GameObject UI_target;
	/// <summary>
	/// Public, but overwritten by each lookup in detect_level and level_selected, so any value set
	/// in the inspector is replaced as soon as Start runs.
	/// </summary>
	public UISprite yourSprite;
	
	void Start()
	{
		// Lock states are set only here, once per scene load, so a change to lvl_num while this
		// screen is open is not reflected until the scene reloads.
		detect_level();
	}
	
	void Update () 
	{
		// The camera is looked up by name every frame, so the scene must contain an object named
		// UICamera that has a camera attached.
		Camera myCamera = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		Ray ray = myCamera.ScreenPointToRay(Input.mousePosition);
		// Acts only on the frame the button goes down and only on the first collider along the
		// ray, so each button needs a collider to be clickable.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit))
		{
			// Names are compared exactly and case-sensitively; the checks are separate ifs, but a
			// single hit has one name, so at most one branch runs.
			if(hit.transform.name.Equals("sound_btn")){
				saves.sound_fun();
			}
			if(hit.transform.name.Equals("menu_btn")){
				Application.LoadLevel("menu");
			}
			if(hit.transform.name.Equals("select_btn")){
				Application.LoadLevel("car_selection");
			}
			if(hit.transform.name.Equals("more_btn")){
				saves.more_games_fun();
			}
			if(hit.transform.name.Equals("skip_btn")){
				// Only the ad call happens here; this branch changes no scene and no saved state.
				VungleAd.Instance().PlayInterstitialAd();
			}
			// Level 1 has no unlock check and no lock object in detect_level, so it is always
			// playable.
			if(hit.transform.name.Equals("btn1"))
			{
				level_selected(1);
			}
			if(hit.transform.name.Equals("btn2"))
			{
				// A level n is playable when lvl_num >= n; for example, with lvl_num 3, btn2 and
				// btn3 load their levels, while btn4 to btn20 do nothing.
				if(saves.lvl_num >= 2)level_selected(2);
			}
			if(hit.transform.name.Equals("btn3"))
			{
				if(saves.lvl_num >= 3)level_selected(3);
			}
			if(hit.transform.name.Equals("btn4"))
			{
				if(saves.lvl_num >= 4)level_selected(4);
			}
			if(hit.transform.name.Equals("btn5"))
			{
				if(saves.lvl_num >= 5)level_selected(5);
			}
			if(hit.transform.name.Equals("btn6"))
			{
				if(saves.lvl_num >= 6)level_selected(6);
			}
			if(hit.transform.name.Equals("btn7"))
			{
				if(saves.lvl_num >= 7)level_selected(7);
			}
			if(hit.transform.name.Equals("btn8"))
			{
				if(saves.lvl_num >= 8)level_selected(8);
			}
			if(hit.transform.name.Equals("btn9"))
			{
				if(saves.lvl_num >= 9)level_selected(9);
			}
			if(hit.transform.name.Equals("btn10"))
			{
				if(saves.lvl_num >= 10)level_selected(10);
			}
			if(hit.transform.name.Equals("btn11"))
			{
				if(saves.lvl_num >= 11)level_selected(11);
			}
			if(hit.transform.name.Equals("btn12"))
			{
				if(saves.lvl_num >= 12)level_selected(12);
			}
			if(hit.transform.name.Equals("btn13"))
			{
				if(saves.lvl_num >= 13)level_selected(13);
			}
			if(hit.transform.name.Equals("btn14"))
			{
				if(saves.lvl_num >= 14)level_selected(14);
			}
			if(hit.transform.name.Equals("btn15"))
			{
				if(saves.lvl_num >= 15)level_selected(15);
			}
			if(hit.transform.name.Equals("btn16"))
			{
				if(saves.lvl_num >= 16)level_selected(16);
			}
			if(hit.transform.name.Equals("btn17"))
			{
				if(saves.lvl_num >= 17)level_selected(17);
			}
			if(hit.transform.name.Equals("btn18"))
			{
				if(saves.lvl_num >= 18)level_selected(18);
			}
			if(hit.transform.name.Equals("btn19"))
			{
				if(saves.lvl_num >= 19)level_selected(19);
			}
			if(hit.transform.name.Equals("btn20"))
			{
				if(saves.lvl_num >= 20)level_selected(20);
			}
		}	
	}
	
	/// <summary>
	/// Works in two passes: first every lock sprite from 2 to 20 is set to "lock", then each lock
	/// whose index is &lt;= lvl_num is set to "NONE". With lvl_num 5, locks 2 to 5 end as "NONE"
	/// and locks 6 to 20 stay "lock". Every named object must exist and carry a UISprite.
	/// </summary>
	private void detect_level()
	{
		UI_target = GameObject.Find("loading_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		// The loading indicator starts on the "NONE" sprite; level_selected switches it to
		// "loading" just before the scene change.
		yourSprite.spriteName = "NONE";	
		
		UI_target = GameObject.Find("lock2");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock3");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock4");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock5");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock6");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock7");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock8");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock9");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock10");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock11");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock12");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock13");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock14");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock15");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock16");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock17");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock18");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock19");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		UI_target = GameObject.Find("lock20");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";	
		
		// This pass must run after the reset above, because it overrides the "lock" names for the
		// unlocked levels.
		if(saves.lvl_num >= 2){
			UI_target = GameObject.Find("lock2");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}
		if(saves.lvl_num >= 3){
			UI_target = GameObject.Find("lock3");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 4){
			UI_target = GameObject.Find("lock4");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 5){
			UI_target = GameObject.Find("lock5");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 6){
			UI_target = GameObject.Find("lock6");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 7){
			UI_target = GameObject.Find("lock7");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 8){
			UI_target = GameObject.Find("lock8");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 9){
			UI_target = GameObject.Find("lock9");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 10){
			UI_target = GameObject.Find("lock10");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 11){
			UI_target = GameObject.Find("lock11");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 12){
			UI_target = GameObject.Find("lock12");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 13){
			UI_target = GameObject.Find("lock13");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 14){
			UI_target = GameObject.Find("lock14");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 15){
			UI_target = GameObject.Find("lock15");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 16){
			UI_target = GameObject.Find("lock16");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 17){
			UI_target = GameObject.Find("lock17");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 18){
			UI_target = GameObject.Find("lock18");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 19){
			UI_target = GameObject.Find("lock19");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}if(saves.lvl_num >= 20){
			UI_target = GameObject.Find("lock20");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";	
		}
	}
	
	/// <summary>
	/// Shows the loading sprite, stores num as the level to play, then loads the "levels" scene;
	/// Save_score.save_progress later compares current_lvl with lvl_num to decide whether to unlock
	/// the next level.
	/// </summary>
	private void level_selected(int num)
	{
		UI_target = GameObject.Find("loading_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "loading";	
		// current_lvl must be set before LoadLevel, because the Save_score object carries it into
		// the next scene.
		saves.current_lvl = num;
		Application.LoadLevel("levels");
	}
}
