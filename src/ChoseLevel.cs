/*
 * On start, restores normal time and then deactivates all fifteen level objects. It reactivates
 * only the one matching saves.current_lvl, so at most one level is active. A current_lvl outside
 * 1..15 leaves all of them inactive.
 */
using UnityEngine;

public class ChoseLevel : MonoBehaviour {

	public GameObject lvl1, lvl2, lvl3, lvl4, lvl5, lvl6, lvl7, lvl8, lvl9, lvl10;
	public GameObject lvl11, lvl12, lvl13, lvl14, lvl15;
	public Save_score saves;
	// Use this for initialization
	void Start () 
	{Time.timeScale = 1;
		// Clearing every level first means the active state set in the scene does not matter; only
		// the branch below decides which level is shown.
		lvl1.SetActive(false);
		lvl2.SetActive(false);
		lvl3.SetActive(false);
		lvl4.SetActive(false);
		lvl5.SetActive(false);
		lvl6.SetActive(false);
		lvl7.SetActive(false);
		lvl8.SetActive(false);
		lvl9.SetActive(false);
		lvl10.SetActive(false);
		lvl11.SetActive(false);
		lvl12.SetActive(false);
		lvl13.SetActive(false);
		lvl14.SetActive(false);
		lvl15.SetActive(false);
		
		// Exactly one comparison can match, because current_lvl holds a single value.
		if (saves.current_lvl == 1)
		{lvl1.SetActive(true);}
		if (saves.current_lvl == 2)
		{lvl2.SetActive(true);}
		if (saves.current_lvl == 3)
		{lvl3.SetActive(true);}
		if (saves.current_lvl == 4)
		{lvl4.SetActive(true);}
		if (saves.current_lvl == 5)
		{lvl5.SetActive(true);}
		if (saves.current_lvl == 6)
		{lvl6.SetActive(true);}
		if (saves.current_lvl == 7)
		{lvl7.SetActive(true);}
		if (saves.current_lvl == 8)
		{lvl8.SetActive(true);}
		if (saves.current_lvl == 9)
		{lvl9.SetActive(true);}
		if (saves.current_lvl == 10)
		{lvl10.SetActive(true);}
		if (saves.current_lvl == 11)
		{lvl11.SetActive(true);}
		if (saves.current_lvl == 12)
		{lvl12.SetActive(true);}
		if (saves.current_lvl == 13)
		{lvl13.SetActive(true);}
		if (saves.current_lvl == 14)
		{lvl14.SetActive(true);}
		if (saves.current_lvl == 15)
		{lvl15.SetActive(true);}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
