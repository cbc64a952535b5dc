/*
 * gem_type 1..4 selects one of saves.gem1..gem4. On start the gem hides itself if that flag is
 * already 1. On any collision it sets the flag to 1 and hides, so each gem is collected once.
 */
using UnityEngine;

public class Gem_script : MonoBehaviour {
	public int gem_type;
	public Save_score saves;
	// Use this for initialization
	void Start () {
	if (gem_type == 1 && saves.gem1 ==1)
	{
	gameObject.SetActive(false);
	}if (gem_type == 2 && saves.gem2 ==1)
	{
	gameObject.SetActive(false);
	}if (gem_type == 3 && saves.gem3 ==1)
	{
	gameObject.SetActive(false);
	}if (gem_type == 4 && saves.gem4 ==1)
	{
	gameObject.SetActive(false);
	}
	}
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any collider entering counts, not only a particular object, and a gem_type outside 1..4 is
	/// never collected.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		Debug.Log(other.transform.name);
		if (gem_type == 1)
		{
			saves.gem1 = 1;
			gameObject.SetActive(false);
		}
		if (gem_type == 2)
		{
			saves.gem2 = 1;
			gameObject.SetActive(false);
		}
		if (gem_type == 3)
		{
			saves.gem3 = 1;
			gameObject.SetActive(false);
		}
		if (gem_type == 4)
		{
			saves.gem4 = 1;
			gameObject.SetActive(false);
		}
	}
}
