using UnityEngine;

/// <summary>
/// Spins one degree per frame, so its speed depends on the frame rate.
/// </summary>
public class star_rot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //rotate in y
        transform.Rotate(Vector3.up * 1f);
    }
}
