/*
 * Activates the assigned car and camera objects at start.
 */
using UnityEngine;

public class choose_car : MonoBehaviour 
{
	public Save_score saves;
	public GameObject car1;
	public GameObject cam1;
	
	void Start () 
	{
		cam1.SetActive(true);
		car1.SetActive(true);
	}
	
	void Update () 
	{
	
	}
}
