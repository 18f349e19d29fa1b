using UnityEngine;

[System.Serializable]
public class  musicplay : MonoBehaviour
{
	/// <summary>
	///  this music file is playing from starting to split seconds...
	/// </summary>
	
	// Use this for initialization
	void  Start () 
	{
		audio.Stop();
		music_on();
	
	}
	
	/// <summary>
	/// on the music start...
	/// </summary>
	public virtual void  music_on ()
	{
         // The sound preference counts as on only when stored as 1; a missing key reads as 0, so
         // music stays off until it is set.
         if( (PlayerPrefs.GetInt("sound")==1) ) 
			audio.Play();
         else
			 audio.Stop();
	}
	
	/// <summary>
	/// off the music stop...
	/// </summary>
	public   virtual void  music_off ()
	{
        // Stops only when the preference is already 0, so it must be saved before this is called.
        if( (PlayerPrefs.GetInt("sound")==0) ) 
			audio.Stop();	
	}
	
}
