using UnityEngine;

/// <summary>
/// Gui texture resolution.
/// </summary>
public class GuiTextureResolution : MonoBehaviour
{

	/// <summary>
	/// The GUI texture on this object.
	/// </summary>
	private GUITexture mgui_btn;
	
	//! <summary>
	//! The reference layout width.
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
	//! Scales the given GUI texture to the screen.
	//! </summary>
	/// <param name='_guiTexture'>
	/// The GUI texture to scale.
	/// </param>
	private void GuiTextureSizer(GUITexture _guiTexture)
	{
		// Example: a 128 px wide texture on a 2560 px screen becomes 2560 × 128/1280 = 256 px.
		_guiTexture.pixelInset = new Rect(0f, 0f, Screen.width * (_guiTexture.texture.width/GUIPageWidth),Screen.height * (_guiTexture.texture.height/GUIPageHeight));
	}
}
