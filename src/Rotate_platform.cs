/*
 * Spins this object about the world up axis at 15 degrees per second.
 */
using UnityEngine;

public class Rotate_platform : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
		transform.Rotate(Vector3.up * Time.deltaTime * 15, Space.World);
	}
}
