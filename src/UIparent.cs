using UnityEngine;

/// <summary>
/// On a page of the game's UI, such as the level win or fail page: shows and hides it.
/// </summary>
public class UIparent : MonoBehaviour
{
	public void MoveInGUI()
	{
		gameObject.SetActive(true);
	}

	public void MoveOutGUI()
	{
		gameObject.SetActive(false);
	}
}
