/*
 * Pauses time behind a mission briefing until the object named "mission" is clicked through
 * missionCamera, then hides the briefing and enables the controls and wheel; when no_mission is
 * set, it skips the briefing and enables them straight away.
 */
using UnityEngine;

public class Mission_script : MonoBehaviour 
{
	public Save_score saves;
	public GameObject UI;
	public GameObject controls;
	public GameObject wheel;
	public bool examine_mission;
	public bool no_mission;
	
	void Start () 
	{
		if(!no_mission)Time.timeScale = 0;
		else
		{
			Time.timeScale = 1;
			UI.SetActive(false);
			controls.SetActive(true);
			wheel.SetActive(true);
		}
	}
	
	void Update () 
	{
		Camera myCamera = GameObject.Find("missionCamera").camera;
		RaycastHit hit;
		Ray ray = myCamera.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit))
		{
			if(hit.transform.name.Equals("mission")){
				UI.SetActive(false);
				if(examine_mission)
				{
					Time.timeScale = 1;
					controls.SetActive(true);
					wheel.SetActive(true);
				}
				else
				{
					Time.timeScale = 1;
					controls.SetActive(true);
					wheel.SetActive(true);
				}
			}
		}
	}
}
