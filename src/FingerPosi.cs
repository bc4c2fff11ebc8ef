using UnityEngine;

/// <summary>
/// On the tutorial finger: where it points at each step.
/// </summary>
public class FingerPosi : MonoBehaviour
{
	public Vector3[] mv_stepPosi;		//!< step 1's position first

	/// <summary>
	/// Puts the finger at the position of GameManager's tutorial step; past the last step it hides.
	/// </summary>
	public void FingerPlacement()
	{
		int step = GameManager.mstatic_gameManager.mi_tutsteps;
		if(step > mv_stepPosi.Length)
		{
			gameObject.SetActive(false);
		}
		else
		{
			transform.position = mv_stepPosi[step - 1];
		}
	}
}
