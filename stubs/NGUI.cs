// Stand-in for the NGUI interface kit: the widgets' fields the scripts set. Nothing is drawn; a
// button's click is a call of the public method it names (menu_script.play_fun, say).
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public Color color = Color.white;
}

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISlider : MonoBehaviour
{
    public float value;
}
