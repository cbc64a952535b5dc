/*
 * Each frame finds the object named "Car1Prefab", deactivates all 21 camera objects, and
 * reactivates only the one nearest to it.
 */
using UnityEngine;

public class Cams_engine : MonoBehaviour {
	public GameObject cam1, cam2, cam3, cam4, cam5, cam6, cam7, cam8, cam9, cam10;
	public GameObject cam11, cam12, cam13, cam14, cam15, cam16, cam17, cam18, cam19, cam20, cam21;
	public float Dist;
	public float newDist;
	public GameObject prev_cam;
	public GameObject cam_selected;
	public GameObject temp;
	public GameObject target;
	
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		target = GameObject.Find("Car1Prefab");
		
		for (int i = 1; i<= 21 ; i++)
		{
			// The cameras are read by reflection on the public field names cam1..cam21, so
			// renaming a field or making it non-public breaks the lookup.
			temp = (GameObject)this.GetType().GetField("cam"+i).GetValue(this); 
			temp.SetActive (false);
			
			Dist = Vector3.Distance(temp.transform.position, target.transform.position);
			
			// newDist 0 means no candidate yet, and it is reset to 0 after the loop so every frame
			// picks the nearest from scratch.
			if(Dist < newDist || newDist == 0  )
			{
				newDist = Dist;
				cam_selected = (GameObject)this.GetType().GetField("cam"+i).GetValue(this); 
			}
		}
		newDist = 0;
		prev_cam = cam_selected;
		cam_selected.SetActive (true);
	}
}
