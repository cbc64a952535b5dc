using UnityEngine;

public class WheelRotation : MonoBehaviour
{
	/// <summary>
	/// The maximum angle the wheel can be rotated
	/// </summary>
	public float maximumAngle;
	
	/// <summary>
	/// The size of the wheel on screen
	/// In pixels
	/// </summary>
	public float wheelSize;
	
	/// <summary>
	/// The texture of the wheel
	/// </summary>
	public Texture2D wheelTexture;
	
	/// <summary>
	/// The speed at which the wheel returns when the mouse is not pressed
	/// In degrees/second
	/// </summary>
	public float wheelFreeSpeed = 200f;
	
	private float wheelAngle;
	private bool wheelBeingHeld;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private float wheelTempAngle;
	private Vector2 deltaPivot = Vector2.zero;
	private float originalWidth = 1024;
	private float originalHeight = 768;
	private int touchId = -1;
	
	public static float SendVariable;
	
	/// <summary>
	/// Use to get the current angle of the wheel.
	/// </summary>
	/// <returns>
	/// Angle of the wheel (from -maximumAngle to +maximumAngle
	/// </returns>
	public float GetAngle()
	{
		return wheelAngle;
	}
	
	Vector2 touchPosition;
	
	public float vSliderValue;
	
	public bool hand_side;
	
	public float num_to_send;
	
	void Start()
	{
		wheelBeingHeld = false;
		wheelSize = Screen.width /4;
		if(hand_side)
		{
			wheelPosition = new Rect(Screen.width-wheelSize-45,Screen.height-wheelSize-50,wheelSize,wheelSize);
		}
		else
		{
			wheelPosition = new Rect(20,Screen.height-wheelSize-50,wheelSize,wheelSize);
		}
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
		wheelAngle = 0;
	}
	
	
	void Update()
	{
		SendVariable = wheelAngle / 100;
		num_to_send = wheelAngle / maximumAngle;
		if(wheelBeingHeld)
		{

			foreach(Touch touch in Input.touches)
			{
				if(touch.fingerId == touchId)
				{
					touchPosition = touch.position;
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
						wheelBeingHeld = false;
				}
			}
			
			float rawAngle = Vector2.Angle(Vector2.up,touchPosition - wheelCenter);
			if(Vector2.Distance(touchPosition,wheelCenter) > 20)
			{
				if(touchPosition.x > wheelCenter.x)
				{	
						wheelAngle += (rawAngle - wheelTempAngle);
				}	
				else
				{
						wheelAngle -= (rawAngle - wheelTempAngle);						
				}
			}
			if(wheelAngle > maximumAngle)
				wheelAngle = maximumAngle;
			else if(wheelAngle < -maximumAngle)
				wheelAngle = -maximumAngle;
			wheelTempAngle = rawAngle;
		}
		else
		{
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Began)
				{
					if(wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
					{
						wheelBeingHeld = true;
						wheelTempAngle = Vector2.Angle(Vector2.up,touch.position - wheelCenter);
						touchId = touch.fingerId;
					}
				}
			}
			if(!Mathf.Approximately(0, wheelAngle))
			{

				float deltaAngle = wheelFreeSpeed * Time.deltaTime;

				// Make sure we don't spin in the wrong direction
				if(Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
				{
					wheelAngle = 0;
					return;
				}

				if(wheelAngle > 0)
				{
					wheelAngle -= deltaAngle;
				}
				else
				{
					wheelAngle += deltaAngle;
				}
			}
		}
	}		
	
	
	
	void OnGUI () 
	{
		
		// Compute how much to rotate the GUI, and do it
		Matrix4x4 matrixBackup = GUI.matrix;
		GUIUtility.RotateAroundPivot(wheelAngle, wheelPosition.center + deltaPivot);
		GUI.DrawTexture (wheelPosition, wheelTexture);
		GUI.matrix = matrixBackup;
		
	}
}
