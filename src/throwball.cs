/*
 * Throws basketballObject when Fire1 is released while touchonfootball.islaunch_ball is set and
 * the camera ray hits something, aiming at the pointer's x with y 28.1 and z 38.9, then clears the
 * flag so one grab gives one throw.
 */
using UnityEngine;

[System.Serializable]
public class throwball : MonoBehaviour
{
	
	private RaycastHit hit;
	private Ray ray;
	public int power;
	public int speed;
	
	public Vector3 position;
	public Vector3 targetposition;
	public GameObject basketballObject;
	private float timer;
	
	// Use this for initialization
	void  Start ()
	{
		
	}
	
	void Update ()
	{
	
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			

		if (Physics.Raycast(ray.origin, ray.direction, out hit))
		{
			if(touchonfootball.islaunch_ball )
			{
				if(Input.GetButtonUp("Fire1")){
					Debug.Log(hit.point);
					Vector3 point=hit.point;
					point.y=28.1f;
					point.z=38.9f;
					hit.point=point;
					
					basketballObject.rigidbody.AddForce((hit.point-transform.position)*power);
					basketballObject.rigidbody.velocity=Vector3.up* speed;
					
					touchonfootball.islaunch_ball=false;
				}
			}
	}	
		
		
	}
}	
