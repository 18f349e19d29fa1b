using UnityEngine;

/// <summary>
/// Round clock: the round runs from Start until roundTime seconds have passed. throwAllBall reads
/// no input outside a running round.
/// </summary>
[System.Serializable]
public class TimeController : MonoBehaviour
{
	[System.NonSerialized]
	public static bool gameRunning;
	public float roundTime=60;
	private float timer;
	
	void  Start ()
	{
		timer=0;
		gameRunning=true;
	}
	
	void Update ()
	{
		timer+=Time.deltaTime;
		if(timer>=roundTime)
			gameRunning=false;
	}
}
