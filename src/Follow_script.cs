using UnityEngine;

public class Follow_script : MonoBehaviour {
	public float speed = 5.0f;
	public Transform w1, w2; 
	private Transform target;    
	public GameObject parking, Car;    
	public Save_score saves;    
	public bool failed;   
	public Transform guy;
	private int t = 1 ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float dist = Vector3.Distance(transform.position, Car.transform.position);
		Debug.Log(dist);
		if (t == 1)
		{target = w1;}
		if (t == 2)
		{target = w2;}
		transform.LookAt(target);

	// Set movement variable, time it takes to traverse any distance is (s/v). (s) is distance; (v) is velocity.
		var movement = speed * Time.deltaTime;

		transform.position = Vector3.MoveTowards(transform.position, target.position, movement);

		float distance = Vector3.Distance(transform.position, target.transform.position);
		if (distance < 1.0f)
		{change_t(t);}
		
		
		
		if (failed == false)
		{
		 if (dist > 15)
		{saves.level_failed = true;}
			
		if (dist < 15 && dist > 9)
		{
			guy.renderer.material.color = Color.yellow;
		}
		if (dist < 9 && dist > 7)
		{
			guy.renderer.material.color = Color.green;
		}
		if (dist < 7 && dist > 5)
		{
			guy.renderer.material.color = Color.yellow;
		}
		if (dist < 5)
		{
			saves.level_failed = true;
		}
		}
	}
	void change_t(int num)
{
	if (num == 1)
	{t =2;}
	if (num == 2)
	{
		this.gameObject.SetActive(false);
		parking.SetActive(true);
	}
}
}
