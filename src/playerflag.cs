using UnityEngine;

/// <summary>
/// Sits on the object "flag": TeamSelectButton sends resetflage after the player's team changes.
/// </summary>
[System.Serializable]
public class playerflag : MonoBehaviour
{
	public GUITexture flag_guitexture;
	public Texture2D[] flages_texture2d;
	
	/// <summary>
	/// Shows the player's chosen flag.
	/// </summary>
	public virtual void  resetflage ()
	{
		flag_guitexture.texture=flages_texture2d[TeamSelectButton.p_flage_no];
	}
}
