/*
 * Lets the player turn the camera "Cam1" and examine what it faces, using buttons hit by a ray
 * from the camera "UIexamine". Facing an Enemy-tagged object turns it red and, after two seconds,
 * marks the level complete and hides examineUI. A Friend-tagged object only turns green.
 */
using UnityEngine;
using System.Collections;

public class Examine_UI : MonoBehaviour {
	public Save_score saves;
	public GameObject game_cam;
	public GameObject examineUI;
	
	
	// Use this for initialization
	void Start () {
		 game_cam = GameObject.Find("Cam1");
	}
	
	// Update is called once per frame
	void Update ()
	{
		var uiCam = GameObject.Find("UIexamine").camera;
		RaycastHit hit;
		var ray = uiCam.ScreenPointToRay(Input.mousePosition);
		// GetMouseButton is true on every frame the button is held, so holding a look button keeps
		// turning the camera by 0.05 degrees per frame about its y axis.
		if (Input.GetMouseButton(0))
		{
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.name == "right_look")
				{
					game_cam.transform.Rotate(0, 0.05f, 0);
				}
				if (hit.transform.name == "left_look")
				{
					game_cam.transform.Rotate(0, -0.05f, 0);
				}
				if (hit.transform.name == "examine_look")
				{
					examine_person();
				}
			}
		}
	}
	public void examine_person()
	{
			RaycastHit hit;

			Vector3 fwd = game_cam.transform.TransformDirection(Vector3.forward);
			Debug.DrawRay(game_cam.transform.position, fwd * 50, Color.green);
			// Casts 50 units straight ahead from the camera; the green debug ray above draws the
			// same line in the editor.
			if (Physics.Raycast(game_cam.transform.position, fwd, out hit, 50))
			{
			
			if (hit.transform.tag == "Enemy")
			{
				hit.transform.renderer.material.color = Color.red;
				StartCoroutine(finish_examine());
			}
				if (hit.transform.tag == "Friend")
			{
				hit.transform.renderer.material.color = Color.green;
			}
			
				print(hit.transform.tag);
			}
	}
	IEnumerator finish_examine() 
	{
     // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the completion would not
     // arrive.
     yield return new WaitForSeconds(2);
		saves.level_comp = true;
		examineUI.SetActive(false);
	}
}
