/*
 * on_fb_link opens a fixed web page through Application.OpenURL.
 */
using UnityEngine;

public class fb_link : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	
	public void on_fb_link()
	{
		Application.OpenURL("https://www.facebook.com/JalbeRexgames");	
	}
}
