/*
 * Runs a four-step sequence: targets t1 to t4 are shown one at a time according to current_p, and
 * the p_btn sprite turns white within 4 units of the active target and gray otherwise. Clicking
 * p_btn through btn_cam while in range hides that target. If pieces is set, it also hides the
 * matching p object. It then shows or hides the matching t*_p object depending on reverse_tex, and
 * advances current_p. After the fourth step, the parking spot is shown once, and finished stops
 * the recoloring.
 */
using UnityEngine;

public class construction_scirpt : MonoBehaviour 
{
	public Save_score saves;
	public GameObject t1;
	public GameObject t2;
	public GameObject t3;
	public GameObject t4;
	public GameObject t1_p;
	public GameObject t2_p;
	public GameObject t3_p;
	public GameObject t4_p;
	public GameObject parking_spot;
	
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	public GameObject p4;
	
	
	public GameObject UI_target;
	public int current_p;
	public bool finished;
	public bool pieces;
	public bool reverse_tex;
	
	public UISprite yourSprite;
	
	void Start () 
	{
		current_p = 0;
		t1.SetActive(false);
		t2.SetActive(false);
		t3.SetActive(false);
		t4.SetActive(false);
		parking_spot.SetActive(false);
	}
	
	void Update () 
	{
		// dist starts as the distance to t1 and is replaced by the active target's distance; at
		// current_p 4 it stays the t1 distance, and no click branch handles 4.
		float dist = Vector3.Distance(transform.position, t1.transform.position);
		if(current_p == 0)
		{
			t1.SetActive(true);
			dist = Vector3.Distance(transform.position, t1.transform.position);
		}
		if(current_p == 1)
		{
			t2.SetActive(true);
			dist = Vector3.Distance(transform.position, t2.transform.position);
		}
		if(current_p == 2)
		{
			t3.SetActive(true);
			dist = Vector3.Distance(transform.position, t3.transform.position);
		}
		if(current_p == 3)
		{
			t4.SetActive(true);
			dist = Vector3.Distance(transform.position, t4.transform.position);
		}
		if(current_p == 4 && !finished)
		{
			parking_spot.SetActive(true);
			finished = true;
		}
		
		UI_target = GameObject.Find("p_btn");
		if ( UI_target ) {
			yourSprite = UI_target.GetComponent<UISprite> ();
		} 
		if(!finished)
		{
			if(dist < 4)
			{
				yourSprite.color  = Color.white;
			}
			else
			{
				yourSprite.color  = Color.gray;
			}
		}
		
		
		Camera myCamera = GameObject.Find("btn_cam").camera;
		RaycastHit hit;
		Ray ray = myCamera.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit))
		{
			if(hit.transform.name.Equals("p_btn")){
				// For example, with current_p 1 and dist 3.5: t2 is hidden, p2 is hidden if pieces
				// is set, t2_p is shown unless reverse_tex is set, and current_p becomes 2.
				if(dist < 4){
				if(current_p == 0) 
				{	
					current_p = 1;
					t1.SetActive(false);
					if(pieces)p1.SetActive(false);
					if(!reverse_tex)
					{
						t1_p.SetActive(true);	
					}
					else
					{
						t1_p.SetActive(false);	
					}
				}
				else if(current_p == 1) 
				{
					current_p = 2;
					t2.SetActive(false);
					if(pieces)p2.SetActive(false);
					if(!reverse_tex)
					{
						t2_p.SetActive(true);	
					}
					else
					{
						t2_p.SetActive(false);	
					}
				}
				else if(current_p == 2) 
				{
					current_p = 3;
					if(pieces)p3.SetActive(false);
					t3.SetActive(false);
					if(!reverse_tex)
					{
						t3_p.SetActive(true);	
					}
					else
					{
						t3_p.SetActive(false);	
					}
				}
				else if(current_p == 3) 
				{
					current_p = 4;
					if(pieces)p4.SetActive(false);
					t4.SetActive(false);
					if(!reverse_tex)
					{
						t4_p.SetActive(true);	
					}
					else
					{
						t4_p.SetActive(false);	
					}
				}
			}
			}
		}	
	}
}
