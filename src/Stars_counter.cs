/*
 * Shows the shared star count on this object's UILabel, refreshed every frame.
 */
using UnityEngine;

public class Stars_counter : MonoBehaviour 
{
	public Save_score saves;
	public UILabel yourText;
	
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		yourText = GetComponent<UILabel> ();
        yourText.text = "" + saves.stars;
	}
}
