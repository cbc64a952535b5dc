/*
 * At scene start, deactivates all five car objects and then reactivates the one matching
 * saves.selected_car, a value from 1 to 5. Any other value leaves every car inactive. The choice
 * is not checked again after Start, so a later change to selected_car takes effect only on the
 * next load.
 */
using UnityEngine;

public class select_ca : MonoBehaviour {

    public Save_score saves;

    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;
	// Use this for initialization
	void Start () {
        car1.SetActive(false);
        car2.SetActive(false);
        car3.SetActive(false);
        car4.SetActive(false);
        car5.SetActive(false);

        if(saves.selected_car == 1)
        {
            car1.SetActive(true);
        }
        else
        if (saves.selected_car == 2)
        {
            car2.SetActive(true);
        }
        else
        if (saves.selected_car == 3)
        {
            car3.SetActive(true);
        }
        else
        if (saves.selected_car == 4)
        {
            car4.SetActive(true);
        }
        else
        if (saves.selected_car == 5)
        {
            car5.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
