using System;
using UnityEngine;


/// <summary>
/// The order of values is kept in serialized scenes; inserting one in the middle shifts buttons
/// already set in the inspector.
/// </summary>
public enum Btn
{
 Play,
 Speaker,
 sound,
 Score,
 Credit,
 MoreGames, 
 RateUs, 
}

[System.Serializable]
public class  menubtns : MonoBehaviour 
{
	/// <summary>
	/// Which button this is.
	/// </summary>
	public  Btn BtnType= Btn.Play;
	public GUITexture level_guitexture;
	public Texture2D[] level_tex2d;
	public AudioClip click_BtnSound;
	public AudioClip swipeSound; 
	public GameObject gameobject;
	[System.NonSerialized]
	public static bool is_child_window_show;
	/// <summary>
	/// Start this instance.
	/// </summary>
	void  Start () 
	{
		is_child_window_show=false;
		
			
	}
	
	/// <summary>
	/// Plays the click sound when sound is on.
	/// </summary>
	public virtual void  btn_sound (){
		
			if(PlayerPrefs.GetInt("sound")==1)
				audio.PlayOneShot(click_BtnSound);
			Debug.Log("PlayerPrefs.GetInt(Speaker)   = " + PlayerPrefs.GetInt("Speaker"));
		
			
		}
		
	
	/// <summary>
	/// Plays the swipe sound when sound is on.
	/// </summary>
	public virtual void  swipe_sound ()
	{
            if((BtnType== Btn.Play))
			if(PlayerPrefs.GetInt("sound")==1)
			audio.PlayOneShot(swipeSound);
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	public virtual  void Update()
	{
		// Touch path for devices: pressing shows the highlighted texture at index 1, and lifting
		// on the button runs its action. Any ended touch restores texture 0, so level_tex2d needs
		// at least two entries.
		if(!is_child_window_show)
			if(Input.touchCount>0)
		{
			foreach (Touch t in Input.touches)
			{
				
		
				if(t.phase==TouchPhase.Began)
				{
				if(level_guitexture.HitTest(t.position))
				{
					btn_sound();
					level_guitexture.texture=level_tex2d[1];
				}		
					      
				}
				else if(t.phase==TouchPhase.Ended)
				{
				if(level_guitexture.HitTest(t.position))		
					action_up();
				
				level_guitexture.texture=level_tex2d[0];
				}
				
			}
		}
		// Only the Credit button handles the Android back key: it closes an open panel first, and
		// quits the app only when nothing is open.
		if(BtnType==Btn.Credit)
			if(Application.platform==RuntimePlatform.Android)
				if(Input.GetKeyUp(KeyCode.Escape))
        			if(is_child_window_show)
    					{
						 	gameobject.active=false;
						 	is_child_window_show=false;
    					} 
					else
        		     	 	Application.Quit();
					
			
	}
	
	/// <summary>
	/// Raises the mouse enter event.
	/// </summary>
	public virtual void  OnMouseEnter ()
	{
		if(!is_child_window_show) 
		level_guitexture.texture=level_tex2d[1];
	}
	
	/// <summary>
	/// Raises the mouse exit event.
	/// </summary>
   public virtual void  OnMouseExit ()
	{
		level_guitexture.texture=level_tex2d[0];
	}
	
	/// <summary>
	/// Raises the mouse up event.
	/// </summary>
	public virtual void  OnMouseUp ()
	{
		
	if(!is_child_window_show)	
			action_up();
		
	}
	
	/// <summary>
	/// Actions up.
	/// </summary>
	public virtual void  action_up ()
	{
             switch(BtnType) 
			{
			// The Play scene loads right away; gameobject is shown in the meantime.
			case Btn.Play: 
				 gameobject.active=true;
				 Application.LoadLevel("GamePlay");
				 break;
			// Switches the sound preference, then the music object follows it.
			case Btn.Speaker: 
			case Btn.sound: 
				 PlayerPrefs.SetInt("sound",PlayerPrefs.GetInt("sound")==1 ? 0 : 1);
				 gameobject.SendMessage(PlayerPrefs.GetInt("sound")==1 ? "music_on" : "music_off");
				 break;
			case Btn.Score: 
				 gameobject.active=true;
				 is_child_window_show=true;
				 Debug.Log("Score");
				 break;
			case Btn.Credit: 
				 gameobject.active=true;
				 is_child_window_show=true;
				 Debug.Log("credit");
				 break;
				case Btn.MoreGames: 
				 Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				 break;
			case Btn.RateUs: 
				 Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.realflickbasketball3d");
				 break;	 
		 	default: 
				
				 break;
            	}
		
	}
	
	/// <summary>
	/// Determines whether this instance is mobile.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is mobile; otherwise, <c>false</c>.
	/// </returns>
	public virtual bool IsMobile ()
	{
		return (Application.platform == RuntimePlatform.IPhonePlayer) || ((Application.platform == RuntimePlatform.Android));
	}
}
