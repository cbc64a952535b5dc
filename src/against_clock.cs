/*
 * Counts timer down each frame while the level is neither complete nor failed, showing it to one
 * decimal on the drift_counter label; reaching zero marks the level failed.
 */
using UnityEngine;

public class against_clock : MonoBehaviour 
{
	public float timer;
	public Save_score saves;
	public UILabel yourText;
	private GameObject UI_target;
	
	void Start () 
	{
	
	}
	
	void Update ()
	{
		if(!saves.level_comp && !saves.level_failed){
			UI_target = GameObject.Find("drift_counter");
			yourText = UI_target.GetComponent<UILabel>();
			yourText.text = timer.ToString("F1");
			if (timer <= 0){
				timer = 0;
				saves.level_failed = true;
			}
			else{
				timer -= Time.deltaTime;
			}
		}
	}
}
