/*
 * Handles the four answer buttons a to d, hit by a ray from the camera "flight_cam". A press
 * counts as correct only when saves.Letter equals the button's number (a = 1 to d = 4) and
 * saves.hit_now is set. A correct press sets explode and jump_next; any other press of these
 * buttons sets level_failed.
 */
using UnityEngine;

public class Flight_Cam : MonoBehaviour {
	public Save_score saves;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		var uiCam = GameObject.Find("flight_cam").camera;
		RaycastHit hit;
		var ray = uiCam.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0))
		{
			if (Physics.Raycast(ray, out hit))
			{
				
			if (hit.transform.name == "a_btn")
			{
						// Clearing hit_now consumes the current window, so pressing the right
						// button again before hit_now is set anew fails the level.
						if (saves.Letter == 1 && saves.hit_now == true)
						{saves.hit_now = false;
							saves.explode = true;
							saves.jump_next = true;
						}
						else 
						{saves.level_failed = true;}
			}
				if (hit.transform.name == "b_btn")
			{
						if (saves.Letter == 2 && saves.hit_now == true)
						{saves.hit_now = false;saves.explode = true;
							saves.jump_next = true;}
						else 
						{saves.level_failed = true;}
			}
				if (hit.transform.name == "c_btn")
			{
						if (saves.Letter == 3 && saves.hit_now == true)
						{saves.hit_now = false;saves.explode = true;
							saves.jump_next = true;}
						else 
						{saves.level_failed = true;}
			}
				if (hit.transform.name == "d_btn")
			{
						if (saves.Letter == 4 && saves.hit_now == true)
						{saves.hit_now = false;saves.explode = true;
							saves.jump_next = true;
						}
						else 
						{saves.level_failed = true;}
			}
			}
		}
		
	}
}
