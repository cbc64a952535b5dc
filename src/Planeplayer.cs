/*
 * Flies this object through waypoints named w1, w2 and so on, counted as the children of
 * waypoints, turning gradually toward the current target. A waypoint counts as passed once the
 * object comes within 1 unit of it and then moves more than 10 units away; if saves.hit_now is set
 * at that moment, the level is failed. Save_score.current_letter tracks the index, and
 * saves.jump_next skips ahead.
 */
using UnityEngine;

public class Planeplayer : MonoBehaviour 
{
	public int current_point = 1;
	public GameObject waypoints;
	public int num_child;
	
	public GameObject target;
	
	public float Speed = 5;
	
	public bool flight_comp;
	public bool passed;
	
	public Save_score saves;
	
	void Start () 
	{
		reset_this();
		find_points();
		find_target();
		override_ui();
	}
	
	void find_points()
	{
		num_child = waypoints.transform.childCount;
	}
	
	void find_target()
	{
		// With 3 waypoint children, current_point 4 ends the flight and marks the level complete
		// in Save_score.
		if(current_point == num_child+1)
		{
			flight_comp = true;
			saves.level_comp = true;	
		}
		else
		{
			target = GameObject.Find("w"+current_point);	
		}
	}
	
	void next_point()
	{
		current_point = saves.current_letter+1;
		saves.current_letter = current_point;
		passed = false;
		find_target();
	}
	
	void override_ui()
	{
		GameObject wheel = GameObject.Find("Wheely");
		GameObject controls = GameObject.Find("controls");
		wheel.SetActive(false);
		controls.SetActive(false);
	}
	
	void Update () 
	{
		if(saves.jump_next)
		{
			saves.jump_next = false;
			next_point();
		}
		else if(!flight_comp)
		{
			Vector3 relativePos = target.transform.position - transform.position;
			Quaternion rotation = Quaternion.LookRotation(relativePos);
			transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * Speed /10);
			transform.position += transform.forward * Speed * Time.deltaTime;
			
			float dist = Vector3.Distance(transform.position, target.transform.position);
			if(dist < 1 && !passed)
			{
				passed = true;
			}	
			if(dist > 10 && passed)	
			{
				passed = false;
				if(saves.hit_now) saves.level_failed = true;	
				next_point();
			}
		}
	}
	
	void reset_this()
	{
		saves.hit_now = false;
		saves.explode = false;
		saves.Letter = 0;
		current_point = 1; 
		flight_comp = false; 
		passed = false;
		saves.current_letter = 1;
		saves.jump_next = false;
	}
}
