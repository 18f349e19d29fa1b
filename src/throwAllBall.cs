/*
 * Lets the pointer grab one of five balls, drag it inside a bounded area and throw it toward a
 * fixed height and depth. Each frame while TimeController.gameRunning is true, a ray from the main
 * camera through the mouse gives the hit point. A press selects a ball into isBallTouch, holding
 * moves the selected ball kinematically, and crossing uperLimit or releasing in a qualifying zone
 * launches it. Input is only read on frames where the ray hits a collider.
 */
using UnityEngine;

[System.Serializable]
public class throwAllBall : MonoBehaviour
{
	
	private RaycastHit hit;
	private Ray ray;
	public int power;
	public int speed;
	
	internal Vector3 position;
	internal Vector3 targetposition;
	public GameObject basketballObject1;
	public GameObject basketballObject2;
	public GameObject basketballObject3;
	public GameObject basketballObject4;
	public GameObject basketballObject5;
	/// <summary>
	/// One flag per ball, in the same order as basketballObject1 to 5; at most one is set per press
	/// because the selection uses else-if.
	/// </summary>
	internal bool[] isBallTouch;
	/// <summary>
	/// hitPointY and hitPointZ replace the hit point's y and z when aiming a throw, so only the
	/// pointer's x steers sideways.
	/// </summary>
	public int hitPointY=25;
	public int hitPointZ=25;
	/// <summary>
	/// Pointer height above which a dragged ball is thrown; maxLimitZ is the depth a ball must be
	/// below to be grabbed.
	/// </summary>
	internal int uperLimit=20;
	internal int maxLimitZ=20;
	private float timer;
	/// <summary>
	/// Bounds used by checkLimit; all four are exclusive.
	/// </summary>
	internal int minLimitX=-13;
	internal int minLimitY=6;
	
	internal int maxLimitX=13;
	internal int maxLimitY=80;
	
	// Use this for initialization
	void  Start ()
	{
				
	    isBallTouch = new bool[5];
	}
	void Update ()	
	{
		if (TimeController.gameRunning==false)
						return;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
		// If the ray hits nothing, that frame's press, hold and release are all ignored.
		if (Physics.Raycast(ray.origin, ray.direction, out hit))
		{
			if(Input.GetButtonDown("Fire1"))
			{
				// A new press drops any grab left over from a release the ray missed.
				isBallTouch=new bool[5];
				// Balls are matched by collider name, and a ball already at z 20 or beyond can't
				// be grabbed.
				if(hit.collider.name==basketballObject1.name && basketballObject1.transform.position.z<maxLimitZ)
				{
					isBallTouch[0]=true;
				}
				else if(hit.collider.name==basketballObject2.name && basketballObject2.transform.position.z<maxLimitZ)
				{
					isBallTouch[1]=true;
				}
				else if(hit.collider.name==basketballObject3.name && basketballObject3.transform.position.z<maxLimitZ)
				{
					isBallTouch[2]=true;
				}
				else if(hit.collider.name==basketballObject4.name && basketballObject4.transform.position.z<maxLimitZ)
				{
					isBallTouch[3]=true;
				}	
				else if(hit.collider.name==basketballObject5.name && basketballObject5.transform.position.z<maxLimitZ)
				{
					isBallTouch[4]=true;
				}
				
				
			}
			
			
			// Holding inside the box x in (-13, 13), y in (6, 80) either drags or throws the
			// selected ball.
			if(Input.GetButton("Fire1")&& checkLimit(hit.point))
			{
				
				if(isBallTouch[0])
				{
					// Example: with power 2, this object at the origin and the pointer at x 4, the
					// force is (8, 50, 50); the velocity is set straight up to speed and the
					// queued force adds the aim in the next physics step. Clearing the flag ends
					// the drag.
					if(hit.point.y>uperLimit)
					{
						
						Vector3 point=hit.point;
						point.y=hitPointY;
						point.z=hitPointZ;
						hit.point=point;
						basketballObject1.rigidbody.isKinematic=false;
						basketballObject1.rigidbody.AddForce((hit.point-transform.position)*power);
						basketballObject1.rigidbody.velocity=Vector3.up* speed;
						isBallTouch[0]=false;
						
						
					}
					else
					{
						
						// Below uperLimit the ball follows the pointer in x and y, keeps its z,
						// and is made kinematic so gravity and collisions don't move it.
						Vector3 ballPosition=basketballObject1.transform.position;
						ballPosition.y=hit.point.y;
						ballPosition.x=hit.point.x;
						basketballObject1.transform.position=ballPosition;
						basketballObject1.rigidbody.isKinematic=true;
						
					}
					
				}
				else if(isBallTouch[1])
				{
					if(hit.point.y>uperLimit)
					{
						
						Vector3 point=hit.point;
						point.y=hitPointY;
						point.z=hitPointZ;
						hit.point=point;
						basketballObject2.rigidbody.isKinematic=false;
						basketballObject2.rigidbody.AddForce((hit.point-transform.position)*power);
						basketballObject2.rigidbody.velocity=Vector3.up* speed;
						isBallTouch[1]=false;
					}
					else
					{		
						Vector3 ballPosition=basketballObject2.transform.position;
						ballPosition.y=hit.point.y;
						ballPosition.x=hit.point.x;
						basketballObject2.transform.position=ballPosition;
						basketballObject2.rigidbody.isKinematic=true;
						
					}
					
				}
				else if(isBallTouch[2])
				{
					if(hit.point.y>uperLimit)
					{
						
						Vector3 point=hit.point;
						point.y=hitPointY;			
						point.z=hitPointZ;
						hit.point=point;
						basketballObject3.rigidbody.isKinematic=false;
						basketballObject3.rigidbody.AddForce((hit.point-transform.position)*power);
						basketballObject3.rigidbody.velocity=Vector3.up* speed;
						isBallTouch[2]=false;
					}
					else
					{		
						
						Vector3 ballPosition=basketballObject3.transform.position;
						ballPosition.y=hit.point.y;
						ballPosition.x=hit.point.x;
						basketballObject3.transform.position=ballPosition;
						basketballObject3.rigidbody.isKinematic=true;
						
					}
					
				}
				else if(isBallTouch[3])
				{
					if(hit.point.y>uperLimit)
					{
						
						Vector3 point=hit.point;
						point.y=hitPointY;			
						point.z=hitPointZ;
						hit.point=point;
						basketballObject4.rigidbody.isKinematic=false;
						basketballObject4.rigidbody.AddForce((hit.point-transform.position)*power);
						basketballObject4.rigidbody.velocity=Vector3.up* speed;
						isBallTouch[3]=false;
					}
					else
					{		
						Vector3 ballPosition=basketballObject4.transform.position;
						ballPosition.y=hit.point.y;
						ballPosition.x=hit.point.x;
						basketballObject4.transform.position=ballPosition;
						basketballObject4.rigidbody.isKinematic=true;
						
					}
					
				}
				else if(isBallTouch[4])
				{
					if(hit.point.y>uperLimit)
					{
						
						Vector3 point=hit.point;
						point.y=hitPointY;			
						point.z=hitPointZ;
						hit.point=point;
						basketballObject5.rigidbody.isKinematic=false;
						basketballObject5.rigidbody.AddForce((hit.point-transform.position)*power);
						basketballObject5.rigidbody.velocity=Vector3.up* speed;
						isBallTouch[4]=false;
					}
					else
					{		
						Vector3 ballPosition=basketballObject5.transform.position;
						ballPosition.y=hit.point.y;
						ballPosition.x=hit.point.x;
						basketballObject5.transform.position=ballPosition;
						basketballObject5.rigidbody.isKinematic=true;
						
					}
					
				}
				
				
				
			}
			else
			{
				// Outside the box or with the button up, every ball goes back to physics, so a
				// dragged ball drops where it was left.
				setKinematicFalse();
			}
			
			if(Input.GetButtonUp("Fire1"))
			{
				setKinematicFalse();
				// A release throws only when far (z above 30, y above 3.8) or near (z below 20, y
				// above 7.8); a release at z 25, or one too low, just drops the grab.
				if(
						(hit.point.y>3.8f && hit.point.z>30) ||(hit.point.y>7.8f && hit.point.z<20)
					)
				{
					
					Vector3 point=hit.point;
					point.y=hitPointY;			
					point.z=hitPointZ;
					hit.point=point;
					if(isBallTouch[0])
					{
						basketballObject1.rigidbody.AddForce((hit.point-transform.position)*power);
						basketballObject1.rigidbody.velocity=Vector3.up* speed;
						isBallTouch[0]=false;
					}
					else if(isBallTouch[1])
					{
						basketballObject2.rigidbody.AddForce((hit.point-transform.position)*power);
						basketballObject2.rigidbody.velocity=Vector3.up* speed;
						isBallTouch[1]=false;
					}
					else if(isBallTouch[2])
					{
						basketballObject3.rigidbody.AddForce((hit.point-transform.position)*power);
						basketballObject3.rigidbody.velocity=Vector3.up* speed;
						isBallTouch[2]=false;
					}
					else if(isBallTouch[3])
					{
						basketballObject4.rigidbody.AddForce((hit.point-transform.position)*power);
						basketballObject4.rigidbody.velocity=Vector3.up* speed;
						isBallTouch[3]=false;
					}
					else if(isBallTouch[4])
					{
						basketballObject5.rigidbody.AddForce((hit.point-transform.position)*power);
						basketballObject5.rigidbody.velocity=Vector3.up* speed;
						isBallTouch[4]=false;
					}
					
				}
				else
				{
					isBallTouch[0]=false;
					isBallTouch[1]=false;
					isBallTouch[2]=false;
					isBallTouch[3]=false;
					isBallTouch[4]=false;
				}
					
			}
						
		}	
		
	}
	
	/// <summary>
	/// Strict comparisons, so a point exactly on a bound counts as outside.
	/// </summary>
	public virtual bool checkLimit (Vector3 curserPosition)
	{
		return 	(curserPosition.x>minLimitX) && 
				(curserPosition.x<maxLimitX)&& 
				(curserPosition.y>minLimitY) &&
				(curserPosition.y<maxLimitY);
	}
	/// <summary>
	/// Called on every frame the button isn't held inside the box, not only on release.
	/// </summary>
	public virtual void setKinematicFalse ()
	{
	basketballObject1.rigidbody.isKinematic=false;
						basketballObject2.rigidbody.isKinematic=false;
						basketballObject3.rigidbody.isKinematic=false;
						basketballObject4.rigidbody.isKinematic=false;
						basketballObject5.rigidbody.isKinematic=false;	
	}
}
