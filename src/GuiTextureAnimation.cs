using UnityEngine;
using System.Collections;

/// <summary>
/// Gui texture animation.
/// </summary>

public class GuiTextureAnimation : MonoBehaviour 
{
	public GameObject _target;
	
	public Texture[] _loading;
	
	// create an animated splash
	public bool loopAnim;
	public float delay = 0.1f;
	
	// Use this for initialization
	void Start () 
	{
		if(loopAnim)
		{
			SplashNow();
		}
	}

	/// <summary>
	/// Splashs the now.
	/// </summary>
	public void SplashNow()
	{
		if(!loopAnim)
		{
			Rect inset = guiTexture.pixelInset;
			// Centers the texture on its anchor point by shifting the inset by half its size.
			inset.x = -inset.width/2.0f;
			inset.y = -inset.height/2.0f;
			guiTexture.pixelInset = inset;
		}
		// Started by name so that it can be stopped by name.
		StartCoroutine("ChangeTexture");
	}

	/// <summary>
	/// Change the textures like splash screeen with different texts loaded
	/// </summary>
	/// <returns>
	/// The texture.
	/// </returns>
	IEnumerator ChangeTexture()
	{
		for(int i=0; i<_loading.Length; i++)
		{
			_target.guiTexture.texture = _loading[i];
	        yield return new WaitForSeconds(delay);
		}
		// An empty _loading array does not loop: it would restart within the same frame with no end.
		if(loopAnim && _loading.Length > 0)
		{
			// Restarts itself for looping; each pass starts a new coroutine.
			StartCoroutine("ChangeTexture");
		}
	}
}
