/*
 * On start, paints this object's material in one of eight fixed colors chosen at random.
 */
using UnityEngine;

public class Carcolor : MonoBehaviour {

	
	void Start () {
		// Integer Random.Range excludes its upper bound, so num is 1..8 and every branch below can
		// occur.
		int num = Random.Range(1, 9);
		if (num == 1)
		{renderer.material.color = Color.red;}
		if (num == 2)
		{renderer.material.color = Color.black;}
		if (num == 3)
		{renderer.material.color = Color.blue;}
		if (num == 4)
		{renderer.material.color = Color.yellow;}
		if (num == 5)
		{renderer.material.color = Color.white;}
		if (num == 6)
		{renderer.material.color = Color.cyan;}
		if (num == 7)
		{renderer.material.color = Color.magenta;}
		if (num == 8)
		{renderer.material.color = Color.grey;}
		
		Debug.Log (num);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
