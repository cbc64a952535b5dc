/*
 * Runs a six-position selection screen. Each frame it eases this object's rotation toward one of
 * six reference transforms picked by cam_pos, and reads clicks through a raycast from the camera
 * named "UICamera". It then refreshes three named UI sprites to show whether the current entry is
 * locked. The next and prev buttons change cam_pos with wraparound through navigate_cars.
 * select_fun writes the choice into the shared Save_score and loads the level_selection scene, but
 * entries 3 to 6 need saves.lvl_num above a threshold first.
 */
using UnityEngine;

public class Cam_script : MonoBehaviour {

	/// <summary>
	/// One-based index into pos1..pos6; a value outside 1..6 matches no branch in Update, so
	/// nothing rotates and the lock sprite stays shown.
	/// </summary>
	public int cam_pos=1;
	public Save_score saves;
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public Transform pos5;
	public Transform pos6;
	GameObject UI_target;
	public UISprite yourSprite;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (cam_pos == 1)
		{
			// A fixed factor of 0.05 closes 5% of the remaining angle per frame, so the motion
			// depends on frame rate and never quite arrives: after 20 frames about 64% of the gap
			// is closed (1 - 0.95^20).
			transform.rotation = Quaternion.Slerp(transform.rotation, pos1.transform.rotation, 0.05f);
		}
		if (cam_pos == 2)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, pos2.transform.rotation, 0.05f);
		}
		if (cam_pos == 3)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, pos3.transform.rotation, 0.05f);
		}
		if (cam_pos == 4)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, pos4.transform.rotation, 0.05f);
		}
		if (cam_pos == 5)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, pos5.transform.rotation, 0.05f);
		}
		if (cam_pos == 6)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, pos6.transform.rotation, 0.05f);
		}
		
		// The button under the mouse is found by casting a ray through this named camera and
		// comparing the hit collider's object name, so each button needs a collider and the exact
		// name tested below.
		var uiCam = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		var ray = uiCam.ScreenPointToRay(Input.mousePosition);
		// GetMouseButtonDown is true only on the press frame, so one click moves exactly one step.
		if (Input.GetMouseButtonDown(0))
		{
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.name == "sound_btn")
				{
					saves.sound_fun();
				}
				if (hit.transform.name == "menu_btn")
				{
					Application.LoadLevel("menu");
				}
				if (hit.transform.name == "next_btn")
				{
					navigate_cars(1);
				}
				if (hit.transform.name == "prev_btn")
				{
					navigate_cars(-1);
				}
				if (hit.transform.name == "select_btn")
				{
					select_fun();
				}
			}
		}
		// Resets to the locked look first, and the cam_pos branches below override it; this order
		// means a sprite from the previously viewed entry never lingers.
		UI_target = GameObject.Find("Lock");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		UI_target = GameObject.Find("select_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		UI_target = GameObject.Find("unlock_num");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";
		
		if (cam_pos == 1)
		{
			UI_target = GameObject.Find("Lock");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			UI_target = GameObject.Find("select_s");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "select_btn";
		
		}
		if (cam_pos == 2)
		{
			UI_target = GameObject.Find("Lock");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			UI_target = GameObject.Find("select_s");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "select_btn";
			
		}
		if (cam_pos == 3)
		{
			// The unlock thresholds rise in steps of four: entry 3 needs lvl_num > 4, entry 4 > 8,
			// entry 5 > 12, entry 6 > 16. For example lvl_num 5 unlocks entry 3 but shows the
			// "lvl8" hint on entry 4.
			if (saves.lvl_num > 4)
			{
				UI_target = GameObject.Find("Lock");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "NONE";
				UI_target = GameObject.Find("select_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "select_btn";
			}
			else
			{
				UI_target = GameObject.Find("unlock_num");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "lvl4";
				
			}
			
		}
		if (cam_pos == 4)
		{
			if (saves.lvl_num > 8)
			{
				UI_target = GameObject.Find("Lock");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "NONE";
				UI_target = GameObject.Find("select_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "select_btn";
			}
			else
			{
				UI_target = GameObject.Find("unlock_num");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "lvl8";
				
			}
		}
		if (cam_pos == 5)
		{
			if (saves.lvl_num > 12)
			{
				UI_target = GameObject.Find("Lock");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "NONE";
				UI_target = GameObject.Find("select_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "select_btn";
			}
			else
			{
				UI_target = GameObject.Find("unlock_num");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "lvl12";
				
			}
		}if (cam_pos == 6)
		{
			if (saves.lvl_num > 16)
			{
				UI_target = GameObject.Find("Lock");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "NONE";
				UI_target = GameObject.Find("select_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "select_btn";
			}
			else
			{
				UI_target = GameObject.Find("unlock_num");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "lvl16";
				
			}
		}
		
	}
	
	/// <summary>
	/// Wraps a step of one: 6 + 1 = 7 becomes 1 and 1 - 1 = 0 becomes 6; a step larger than one
	/// would leave cam_pos outside 1..6.
	/// </summary>
	void navigate_cars(int num)
	{
		
		cam_pos = cam_pos+num;
		if (cam_pos == 7)
		{
			cam_pos = 1;
		}
		if (cam_pos == 0)
		{
			cam_pos = 6;

	   }
	}
	/// <summary>
	/// Uses the same lvl_num thresholds as the sprite logic in Update, so the two must change
	/// together; on a locked entry nothing happens.
	/// </summary>
	void select_fun()
	{
		if (cam_pos == 1)
		{
			saves.selected_car = 1 ;
			Application.LoadLevel("level_selection");
		}
		if (cam_pos == 2)
		{
			saves.selected_car = 2;
			Application.LoadLevel("level_selection");
		}
		if (cam_pos == 3)
		{
			if ( saves.lvl_num >4)
			{saves.selected_car = 3 ;
			Application.LoadLevel("level_selection");
		}
		}
		if (cam_pos == 4)
		{
			if ( saves.lvl_num > 8)
			{saves.selected_car = 4 ;
			Application.LoadLevel("level_selection");
		}
		}
		if (cam_pos == 5)
		{
			if ( saves.lvl_num >12)
			{saves.selected_car = 5 ;
			Application.LoadLevel("level_selection");
		}
		}
		if (cam_pos == 6)
		{
			if ( saves.lvl_num > 16)
			{saves.selected_car = 6 ;
			Application.LoadLevel("level_selection");
		}
		}
	}
}
