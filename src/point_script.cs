/*
 * Marks a point that reacts once the object named Car1Prefab is within 15 units. It then draws a
 * random letter from 1 to 4, shows the matching sprite A to D, and reports the letter through
 * saves.Letter and saves.hit_now. Because assigned stays nonzero afterwards, the letter is drawn
 * only once. While the car remains in range, a set saves.explode flag is consumed by destroying
 * the waypoint named w followed by saves.current_letter minus one.
 */
using System;
using UnityEngine;

public class point_script : MonoBehaviour {

    public Sprite A;
    public Sprite B;
    public Sprite C;
    public Sprite D;
    
    public int assigned;
    public GameObject target;
    public Save_score saves;
 
	// Use this for initialization
	void Start () {

        target = GameObject.Find("Car1Prefab");
	}
	
	// Update is called once per frame
	void Update () {

        float dist = Vector3.Distance(transform.position, target.transform.position);

        if(dist<15f)
        {
            if(assigned == 0)
            {
                // The integer overload of Random.Range excludes its upper bound, so the result is
                // 1, 2, 3 or 4.
                assigned = UnityEngine.Random.Range(1, 5);
                saves.Letter = assigned;
                saves.hit_now = true;
                assign_tex();
            }

           

          if(saves.explode)
            {
                saves.explode = false;
                // For example, current_letter 3 destroys the object named w2.
                GameObject waypoint = GameObject.Find("w" + (saves.current_letter - 1));

                Debug.Log(waypoint.transform.name);
                Destroy(waypoint);
               
            }
        }
	}
     void assign_tex()
    {
        if(assigned == 1)
        {
            GetComponent<SpriteRenderer>().sprite = A;
        }
        if (assigned == 2)
        {
            GetComponent<SpriteRenderer>().sprite = B;
        }
        if (assigned == 3)
        {
            GetComponent<SpriteRenderer>().sprite = C;
        }
        if (assigned == 4)
        {
            GetComponent<SpriteRenderer>().sprite = D;
        }
    }
}
