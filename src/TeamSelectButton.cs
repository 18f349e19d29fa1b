/*
 * Drives a team-selection screen where four arrow buttons step the player's and the opponent's
 * flag indices up or down, store them in PlayerPrefs and animate the flag panels. A release on a
 * button calls action_up, which changes the shared static index, sets that side's state to up and
 * starts the out animation. Update then waits for that animation to end, swaps the flag texture,
 * plays the in animation and returns the state to Default. A step that would land on the other
 * side's flag skips over it by two.
 */
using UnityEngine;
/// <summary>
/// Identifies which of the four arrows an instance is: player up or down, or opponent up or down.
/// </summary>
public enum click_state
{
	p_up, p_down, op_up, op_down 
	
}
/// <summary>
/// Per-side animation phase: up means the out animation has started and the texture is not yet
/// swapped, down means the in animation is running; action_up only acts on that side while it is
/// Default, so clicks during an animation are ignored.
/// </summary>
public enum click_state_player
{
	Default,up,down
}
/// <summary>
/// The same phases for the opponent panel.
/// </summary>
public enum click_state_oppont
{
	Default,up,down
}
[System.Serializable]
public class TeamSelectButton : MonoBehaviour
{
	/// <summary>
	/// Which button this is.
	/// </summary>
	
	public click_state BtnType=click_state.p_up;
	public GUITexture pup_guitexture;
	public GUITexture pdown_guitexture;
	public GUITexture playerflages_guitexture;
	public GUITexture oppontflages_guitexture;
	public Texture2D[] flages_texture2d;
	public AudioClip click_BtnSound;
	public AudioClip swipeSound;
	public GameObject loading;
	public GameObject gameobject;
	
	/// <summary>
	/// Static, so every button instance in the scene reads and writes the same player and opponent
	/// indices.
	/// </summary>
	[System.NonSerialized]
	public static int p_flage_no=0;
	
	[System.NonSerialized]
	public static int op_flage_no=0;
	
	
	public click_state_player state_player=click_state_player.Default;
	public click_state_oppont state_oppont=click_state_oppont.Default;
	/// <summary>
	/// Plays the click sound when sound is on.
	/// </summary>
	public virtual void  btn_sound (){
		
			if((PlayerPrefs.GetInt("sound")==1))
				audio.PlayOneShot(click_BtnSound);
		
			
		}
		
	
	/// <summary>
	/// Plays the swipe sound when sound is on.
	/// </summary>
	public virtual void  swipe_sound ()
	{
            // Only the p_up instance plays it, so the swipe sounds once when all four buttons
            // start.
            if((BtnType== click_state.p_up))
			if((PlayerPrefs.GetInt("sound")==1))
			audio.PlayOneShot(swipeSound);
		
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
		public virtual void  Start (){
		
			swipe_sound();
			
		    p_flage_no=0;
			// Missing keys are seeded as player 0 and opponent 1 so the two sides start on
			// different flags.
			if(!PlayerPrefs.HasKey("playerteam"))
			{
				PlayerPrefs.SetInt("playerteam",0);
				PlayerPrefs.SetInt("oppentsteam",1);
			}
			p_flage_no= PlayerPrefs.GetInt("playerteam");
			op_flage_no=PlayerPrefs.GetInt("oppentsteam");
			
			// The stored indices are used directly as array indexes, so a value outside
			// flages_texture2d's length throws here.
			playerflages_guitexture.texture=flages_texture2d[p_flage_no];
			oppontflages_guitexture.texture=flages_texture2d[op_flage_no];
			
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	public virtual void Update()
	{
		switch(state_player)
		{
			case click_state_player.Default:
			
			break;
			
			case click_state_player.up:
			// Waits until player_out has finished before swapping the texture, so the old flag
			// stays visible while it slides out.
			if(!GameObject.Find("selectionmenu/player").animation.IsPlaying("player_out"))
			{
				 playerflages_guitexture.texture=flages_texture2d[p_flage_no];
				GameObject.Find("selectionmenu/player").animation.Play("player_in");
				state_player=click_state_player.down;
			}
			break;
			
			case click_state_player.down:
				// Returns to Default once player_in ends, which lets this side accept clicks
				// again.
				if(!GameObject.Find("selectionmenu/player").animation.IsPlaying("player_in")	)
				state_player=click_state_player.Default;
				
			break;			
		}
		
		switch(state_oppont)
		{
			case click_state_oppont.Default:
			
			break;
			
			case click_state_oppont.up:
			if(!GameObject.Find("selectionmenu/opponent").animation.IsPlaying("opponent_out"))
			{
				 oppontflages_guitexture.texture=flages_texture2d[op_flage_no];
				GameObject.Find("selectionmenu/opponent").animation.Play("opponent_in");
				state_oppont=click_state_oppont.down;
			}
			break;
			
			case click_state_oppont.down:
				if(!GameObject.Find("selectionmenu/opponent").animation.IsPlaying("opponent_in")	)
				state_oppont=click_state_oppont.Default;
				
			break;			
		}
	
	}
	
	/// <summary>
	/// Raises the mouse enter event.
	/// </summary>
	public virtual void  OnMouseEnter ()
	{
		btn_sound();
	}
	
	/// <summary>
	/// Raises the mouse exit event.
	/// </summary>
   public virtual void  OnMouseExit ()
	{
	
	}
	
	/// <summary>
	/// Raises the mouse up event.
	/// </summary>
	public virtual void  OnMouseUp ()
	{
		action_up();
		
	}
	
	/// <summary>
	/// Actions up.
	/// </summary>
	public virtual void  action_up ()
	{
             switch(BtnType) 
			{
			case click_state.p_up: 
				 Debug.Log("up");
				 switch(state_player)
					{
						case click_state_player.Default:	
						
						// When the next index is the opponent's, step by two to skip it. Example:
						// player 2 and opponent 3 gives 4; player 3 and opponent 4 is blocked by
						// the less-than-4 check, so nothing changes.
						if(op_flage_no!=p_flage_no+1)
						{
							// The less-than-5 bound keeps the player index at 5 or below.
							if(p_flage_no<5)
							{
								p_flage_no++;
					 			state_player= click_state_player.up;
							PlayerPrefs.SetInt("playerteam",p_flage_no);
							// Only the player-up path sends resetflage to the object named flag.
							GameObject.Find("flag").SendMessage("resetflage");
							GameObject.Find("selectionmenu/player").animation.Play("player_out");
							}
						}
						else
						{
							if(p_flage_no<4)
							{
						  	 	 p_flage_no+=2;
							PlayerPrefs.SetInt("playerteam",p_flage_no);
					 		state_player= click_state_player.up;
							GameObject.Find("flag").SendMessage("resetflage");
							GameObject.Find("selectionmenu/player").animation.Play("player_out");
							}
						}
					
					break;
					}
				 break;
			case click_state.p_down: 
				switch(state_player)
					{
						case click_state_player.Default:
				 	// Mirror of the up case: player 3 and opponent 2 jumps to 1; player 1 and
				 	// opponent 0 stays put because of the greater-than-1 check.
				 	if(op_flage_no!=p_flage_no-1)
						{
						if(p_flage_no>0)
						{
							 p_flage_no--;
							state_player= click_state_player.up;
							
							PlayerPrefs.SetInt("playerteam",p_flage_no);
						GameObject.Find("selectionmenu/player").animation.Play("player_out");
						
						}
						}
						else
						{
						if(p_flage_no>1)
						{
							 p_flage_no-=2;
							state_player= click_state_player.up;
							PlayerPrefs.SetInt("playerteam",p_flage_no);
							GameObject.Find("selectionmenu/player").animation.Play("player_out");
						
						}
						}
				 	
				 	break;
					}
					
				 break;
				 
			case click_state.op_up: 
			Debug.Log("up");
				 switch(state_oppont)
					{
						case click_state_oppont.Default:
						
						// Same skip rule with the roles swapped: opponent 2 and player 3 gives 4.
						if(p_flage_no!=op_flage_no+1)
						{
						if(op_flage_no<5)
						{
								op_flage_no++;
					 			state_oppont= click_state_oppont.up;
							PlayerPrefs.SetInt("oppentsteam",op_flage_no);
							GameObject.Find("selectionmenu/opponent").animation.Play("opponent_out");
						}
						}
						else
						{
						if(op_flage_no<4)
						{
							 op_flage_no+=2;
							PlayerPrefs.SetInt("oppentsteam",op_flage_no);
					 		state_oppont= click_state_oppont.up;
							
							GameObject.Find("selectionmenu/opponent").animation.Play("opponent_out");
						}
						}
					break;
					}
				 break;
			case click_state.op_down:
				switch(state_oppont)
					{
						case click_state_oppont.Default:
						// Opponent 3 and player 2 drops to 1; from below 2 the jump is refused.
						if(p_flage_no!=op_flage_no-1)
						{
						if(op_flage_no>0)
						{
							op_flage_no--;
							state_oppont= click_state_oppont.up;
							PlayerPrefs.SetInt("oppentsteam",op_flage_no);
							GameObject.Find("selectionmenu/opponent").animation.Play("opponent_out");
						
						}
						}
						else
						{
						if(op_flage_no>1)
						{
							op_flage_no-=2;
							state_oppont= click_state_oppont.up;
							PlayerPrefs.SetInt("oppentsteam",op_flage_no);
							GameObject.Find("selectionmenu/opponent").animation.Play("opponent_out");
						}
						}
				 
				 	break;
					}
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
		return  (Application.platform == RuntimePlatform.IPhonePlayer) || ((Application.platform == RuntimePlatform.Android));
	}
}
