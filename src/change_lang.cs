/*
 * Sets this object's label once at start to one of four strings, chosen by saves.lang_setup values
 * 1 to 4; any other value leaves the label text unchanged.
 */
using UnityEngine;

public class change_lang : MonoBehaviour 
{
	public Save_score saves;
	public UILabel yourText;

	public string en = "";
	public string es = "";
	public string ge = "";
	public string du = "";
	
	void Start()
	{
		yourText = GetComponent <UILabel> ();
		if(saves.lang_setup == 1){
			yourText.text = en;
		}
		if(saves.lang_setup == 2){
			yourText.text = es;
		}
		if(saves.lang_setup == 3){
			yourText.text = ge;
		}
		if(saves.lang_setup == 4){
			yourText.text = du;
		}
	}
	
	void Update () 
	{

	}
}
