/*
 * Draws a steering-wheel texture at the lower left, rotated by jangle, and turns touch drags on it
 * into a steering value. A touch that begins inside the wheel records its start angle; moves
 * update the angle within ±70 degrees, and release resets it. rotateAngle gives the steering value
 * as jangle / 70. Update eases SrotateAngle back to zero whenever no drag is active.
 */
using UnityEngine;
	
	[ExecuteInEditMode]
	public class RotatableGuiItem :MonoBehaviour
	{		
		
		public Vector2 size = new Vector2(128,128);
		private Vector2 pos = new Vector2(0.0f,0.0f);
		public Texture2D texture;
		public float jangle;
		float native_width = 1280;
    	float native_height = 800;
		private float angle;
		private Rect rect;
		private Vector2 pivot;
		private bool rotating = false;
		private float initialMouseAngle;
		private bool limit = false;	
		public float rotateAngle;
		public float SrotateAngle;
		public float steertouch;
		public float throttouch;
		public GUITexture wheel;
 
		
		void Start()
		{
	
			UpdateSettings();
	
		}
		void UpdateSettings() 
		{
			// Hard coding the diameter for the time being.
			size.x =(Screen.width/4)+70;  
			size.y = size.x;
			
			pos = new Vector2(
				size.x / 2.0f + 20.0f,
				Screen.height - size.y / 2.0f - 20.0f
				);
 
			rect = new Rect(
				pos.x - (size.x * 0.5f),
				pos.y - (size.y * 0.5f),
				size.x,
				size.y
				);
			
			pivot = new Vector2(
				rect.xMin + rect.width * 0.5f,
				rect.yMin + rect.height * 0.5f
				);
 
		}
		
		void OnGUI()
		{
			if( Application.isEditor )
			{
				UpdateSettings();
			}
			 
			foreach (Touch aTouch in Input.touches)
			{
				steertouch = Input.touchCount;
			
				
				Vector2 screenPosition = aTouch.position;
				// Touch y counts up from the bottom but GUI rects count down from the top, so y is
				// flipped for rect.Contains, while HitTest keeps the raw touch position.
				screenPosition.y = Screen.height - screenPosition.y;
 			 
				if (aTouch.phase == TouchPhase.Began && rect.Contains(screenPosition)) {
					if (wheel.HitTest(aTouch.position)) {
						Vector2 v = screenPosition - pivot;
						// The wheel's current angle is subtracted so that a new drag continues
						// from where the wheel is and does not jump to the finger.
						initialMouseAngle = Mathf.Atan2(v.y,v.x) - angle * Mathf.Deg2Rad;
						rotating = true;
					}
				}
				else if (aTouch.phase == TouchPhase.Moved && rotating) {
					
					if (wheel.HitTest(aTouch.position)) {
						Vector2 v = screenPosition - pivot;
						angle = Mathf.Atan2(v.y,v.x) - initialMouseAngle;
						angle =angle * Mathf.Rad2Deg;
						SrotateAngle = (angle  / 70);
						// jangle and rotateAngle change only while the angle stays within ±70
						// degrees; 35 degrees gives rotateAngle 0.5, while 80 degrees leaves both
						// at their last values.
						if (SrotateAngle < 1 && SrotateAngle > -1)
						{
							jangle = (angle );
							rotateAngle = (jangle/70);
						}
					}
				}
				else if (aTouch.phase == TouchPhase.Ended)
				{if (wheel.HitTest(aTouch.position)) {
					// The reset happens only if the touch ends over the wheel texture.
					rotating = false;
					angle = 0.0f;
				      jangle = 0.0f;
			
					rotateAngle = 0;	
				}
				}
			}
			angle = Mathf.Clamp(angle, -360.0f, 360.0f);
			
			// The GUI matrix is restored after drawing so the rotation does not affect other GUI
			// drawn later.
			Matrix4x4 matrixBackup = GUI.matrix;
			GUIUtility.RotateAroundPivot(jangle , pivot);
			GUI.DrawTexture( rect, texture );
			GUI.matrix = matrixBackup;
		}
		void Update()
		{
			if (rotating == false)
			{
				// Halves SrotateAngle each frame until it is within ±0.2, then zeroes it: 0.9 →
				// 0.45 → 0.225 → 0.1125 → 0.
				if (SrotateAngle < -0.2)
				{ SrotateAngle = SrotateAngle - (SrotateAngle / 2);}
				
				else if (SrotateAngle > 0.2)
				{ SrotateAngle = SrotateAngle - (SrotateAngle / 2);}
				else
				{ SrotateAngle = 0;}
			}	
		}
		

	}
