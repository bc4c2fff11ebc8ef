/*
 * Holds inspector-assigned audio clips and exposes the enabled instance through the static
 * _instance. OnEnable sets it only when it is empty, and OnDisable clears it whenever it is set.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour {

    public static SoundsManager _instance;
    public AudioClip _afterStart;
    public AudioClip _checkPoint;
    public AudioClip _diamond;
    public AudioClip _levelWin;
    public AudioClip _levelFail;
    public AudioClip _hitSound;
    void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;

        }
    }
    void OnDisable()
    {
        if (_instance != null)
        {
            _instance = null;
        }
    }

	void Start () 
    {
	
	}
	
	void Update () {
	
	}
}
