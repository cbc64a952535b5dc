/*
 * Counts drift progress while saves.drifting is set and the level is neither complete nor failed.
 * On reaching drifting_goal it marks completion, shows parking_spot and caps the count, and it
 * writes "current / goal" to the label named drift_counter every frame.
 */
using UnityEngine;

public class Drift_script : MonoBehaviour {

	public int drifting_goal = 1000;
	public int drifting_current;
	public Save_score saves;
	public GameObject parking_spot;
	public bool level_comp;
	public UILabel yourText;
	GameObject UI_target;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (saves.drifting == true)
		{
		if (level_comp == false)
		{
		if (saves.level_comp == false)
		{
		if (saves.level_failed == false)
		{
		// Counts per frame, not per second: a goal of 1000 needs 500 frames of drifting, about 8.3
		// s at 60 frames per second.
		drifting_current = drifting_current+2;
		
		}
		}
		}
		}
		if (drifting_current >= drifting_goal)
		{
			level_comp = true;
			parking_spot.SetActive(true);
			// Capping keeps the label from showing more than the goal.
			drifting_current = drifting_goal;
			}
		UI_target = GameObject.Find("drift_counter");
		yourText = UI_target.GetComponent<UILabel>();
		yourText.text = drifting_current + " / "+ drifting_goal;
	}
}
