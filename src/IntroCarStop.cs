using UnityEngine;

/// <summary>
/// Intro car stop.
/// </summary>
public class IntroCarStop : MonoBehaviour
{
	    //! <summary>
		//! The player car.
		//! </summary>
		private GameObject mg_playerCar;
		
		//! <summary>
		//! The wheel.
		//! </summary>
		private Wheel[] mscript_wheel;
		
		//! <summary>
		//! Use this for initialization
		//! </summary>
		void Start ()
		{
			mg_playerCar = GameObject.FindGameObjectWithTag ("Player");
			
			// The four wheel tags must be present in the scene or the GetComponent call throws.
			mscript_wheel = new Wheel[4];
			mscript_wheel[0] = GameObject.FindGameObjectWithTag("BackLeft").GetComponent<Wheel>();
			mscript_wheel[1] = GameObject.FindGameObjectWithTag("BackRight").GetComponent<Wheel>();						
			mscript_wheel[2] = GameObject.FindGameObjectWithTag("FrontLeft").GetComponent<Wheel>();
			mscript_wheel[3] = GameObject.FindGameObjectWithTag("FrontRight").GetComponent<Wheel>();
		}
		
		//! <summary>
		//!Update is called once per frame
		//! </summary>
		void Update ()
		{
		}
	
	//! <summary>
	//! arg{OnTriggerEnter} stops car and animations with wheels moving at intro screen
	//! </summary>
	//! <param name='_stop'>
	//! The wheel stopping car when bumps.
	//! </param>
	void OnTriggerEnter(Collider _stop)
	{
		if(_stop.tag == "PlayerBody")
		{
			CarDeactivator();
		}
	}
	
	/// <summary>
	/// To show Ui when the car is deactivated
	/// </summary>
	void CarDeactivator()
	{
		// Making the body kinematic stops its physics so the intro car halts where it is.
		mg_playerCar.rigidbody.isKinematic = true;
		for(int i=0; i<mscript_wheel.Length;i++)
		{
			mscript_wheel[i].enabled = false;
		}
		MenuHandler.mscript_menu.IntroUI();
	}
}
