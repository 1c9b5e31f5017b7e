/*
 * Orbits the camera around pivotObject each LateUpdate, unless HUD.IsHudIconsTouched is set. A
 * mouse drag adds to the yaw and pitch angles, clamps the pitch, eases the rotation toward them
 * and places the camera 20 units behind the pivot. A moving first touch instead rotates about the
 * pivot, and undoes that step if the height leaves minY..maxY. Either way the camera then looks at
 * the pivot.
 */
using UnityEngine;

public class TouchRotateCamera : MonoBehaviour
{

	public float minY;
	public float maxY;
	
	public Transform pivotObject;
	public Vector2 sensitivity;
	
	private float x=0f;
	private float y=0f;
	
	private Transform myTransform;
	
	void Start ()
	{
		myTransform = transform;
	}
	
	void LateUpdate ()
	{
		if(!HUD.IsHudIconsTouched)
		{
			
				if (Input.GetMouseButton(0))
				{
					x += Input.GetAxis("Mouse X")*2.5f;
					y -= Input.GetAxis("Mouse Y")*1.25f;
	
					y = ClampAngle(y, -2f, 100f);
					
					// A slerp factor of deltaTime*2 eases toward the target each frame instead of
					// snapping to it.
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(y, x, 0), Time.deltaTime*2.0f);
					transform.position = (transform.rotation * new Vector3(0.0f, 0.0f, -20f)) + pivotObject.position;
				}
	                    
				if(Input.touchCount > 0)
				{
					Touch touch = Input.GetTouch(0);
					if(touch.phase == TouchPhase.Moved)
					{
						
						Vector2 fixedDelta = FixedTouchDelta(touch);
						Quaternion oldRotation = myTransform.rotation;
						Vector3 oldPosition = myTransform.position;
						
						myTransform.RotateAround(pivotObject.position, Vector3.up, fixedDelta.x*sensitivity.x);
						myTransform.RotateAround(pivotObject.position, myTransform.right, -fixedDelta.y*sensitivity.y);
						
						if(myTransform.position.y < minY ||
						   myTransform.position.y > maxY)
						{
							myTransform.position = oldPosition;
							myTransform.rotation = oldRotation;					
						}
					}
				}
	
			myTransform.LookAt (pivotObject.position);
		}
	}
	
	Vector2 FixedTouchDelta(Touch aTouch)
	{
		// Scales the touch delta by frame time over touch time, so 0.016/0.032 halves it. A ratio
		// that is zero, NaN or infinite falls back to 1.
		float fixedFactor = Time.deltaTime / (aTouch.deltaTime) ;
		if(fixedFactor == 0f || float.IsNaN(fixedFactor) || float.IsInfinity(fixedFactor))
			fixedFactor = 1f;
		return aTouch.deltaPosition * fixedFactor ;
	}

	private float ClampAngle(float a,  float min,  float max) 
	{
		while (max < min)
			max += 360;

		while (a > max)
			a -= 360;

		while (a < min)
			a += 360;
			
		if (a > max) 
		{
			if (a - ((max + min)*0.5f) < 180)
				return max;
			else
				return min;
		}

		return a; 
	}
}
