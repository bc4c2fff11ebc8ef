using UnityEngine;

/// <summary>
/// Gui texture resolution.
/// </summary>
public class GuiTextureResolution : MonoBehaviour
{

	/// <summary>
	/// The M GU ibtn.
	/// </summary>
	private GUITexture mgui_btn;
	
	//! <summary>
	//! The GU ipage width, GU ipage height.
	//! </summary>
	private float GUIPageWidth = 1280f;
	/// <summary>
	/// Reference layout size; textures are scaled by their share of this size on the current
	/// screen.
	/// </summary>
	private float GUIPageHeight = 800f;
	
	//! <summary>
	//! Raises the enable event.
	//! </summary>
	void OnEnable()
	{
		mgui_btn = gameObject.GetComponent<GUITexture>();
		
		GuiTextureSizer(mgui_btn);
	}

	//! <summary>
	//! Gives scaling for the gui textures and gui texts in the specified GUI texture name.
	//! </summary>
	/// <param name='GUITextureName'>
	/// GUI texture name.
	/// </param>
	private void GuiTextureSizer(GUITexture GUITextureName)
	{
		// Example: a 128 px wide texture on a 2560 px screen becomes 2560 × 128/1280 = 256 px.
		GUITextureName.pixelInset = new Rect(0f, 0f, Screen.width * (GUITextureName.texture.width/GUIPageWidth),Screen.height * (GUITextureName.texture.height/GUIPageHeight));
	}
}
