using UnityEngine;

public class rate_btn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Opens the game's store page through the platform's URL handler.
    /// </summary>
    public void on_rate_link()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
}
