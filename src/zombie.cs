using UnityEngine;

public class zombie : MonoBehaviour {

    public GameObject effect;
    public GameObject zombies;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Destroy takes effect at the end of the frame, so the effect below still spawns.
        Destroy(this.gameObject);
        Instantiate(effect, zombies.transform.position, transform.rotation);
    }
}
