/*
 * Moves this object toward one of five marker transforms chosen by saves.selected_car, and turns
 * it to match. next_fun and prev_fun cycle the selection through 1..5 with wraparound. select_fun
 * and back_fun show a loading object before they load another scene.
 */
using UnityEngine;

public class Camera_select : MonoBehaviour {
	public Save_score saves;
	public Transform point1;
	public Transform point2;
	public Transform point3;
	public Transform point4;
	public Transform point5;
	public GameObject loading_ob;
	public Transform car_target;
	public float speed = 0.1F;
	private Transform startMarker;
	private Transform endMarker;
	private float startTime;
	private float journeyLength;
	private float distCovered;
	private float fracJourney;

	
	// Use this for initialization
	void Start () 
	{
		// Time.timeScale survives scene loads, so it is reset here to keep Time.deltaTime in
		// Update unscaled.
		Time.timeScale = 1;
		loading_ob.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (saves.selected_car == 1)
		{
			car_target = point1;
		}
		if (saves.selected_car == 2)
		{
			car_target = point2;
		}
		if (saves.selected_car == 3)
		{
			car_target = point3;
		}
		if (saves.selected_car == 4)
		{
			car_target = point4;
		}
		if (saves.selected_car == 5)
		{
			car_target = point5;
		}
		
		// The lerp fraction is distance covered over the distance still remaining, applied from
		// the current position. For example speed 0.1, 10 s elapsed and deltaTime 0.02 give 0.02,
		// and with 4 units left that moves 0.5% of the way. A selected_car outside 1..5 keeps the
		// previous target.
		journeyLength = Vector3.Distance(transform.position, car_target.position);
		distCovered = (Time.time - startTime) * speed * Time.deltaTime;
		fracJourney = distCovered / journeyLength;
		transform.position = Vector3.Lerp(transform.position, car_target.position, fracJourney);
		transform.rotation = Quaternion.Slerp(transform.rotation, car_target.rotation, 2 * Time.deltaTime);
	}
	public void next_fun()
	{
		// Wraps 5 to 1 here and 1 to 5 in prev_fun, so the selection stays within the five points.
		if (saves.selected_car == 5)
		{saves.selected_car = 1;}
		else
		{saves.selected_car ++;}
	}
	public void prev_fun()
	{
		if (saves.selected_car == 1)
		{saves.selected_car = 5;}
		else
		{saves.selected_car --;}
	}
	public void select_fun()
	{
		loading_ob.SetActive(true);
		Application.LoadLevel("levels");
	}
	public void back_fun()
	{
		loading_ob.SetActive(true);
		Application.LoadLevel("menu");
	}
}
