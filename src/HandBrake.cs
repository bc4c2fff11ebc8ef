using UnityEngine;

public class HandBrake : MonoBehaviour {

    public static HandBrake mstatic_stopCar;

    private CarController carController;

    /// <summary>
    /// Registers the instance and takes the car controller from its object.
    /// </summary>
    void OnEnable()
    {
        if (mstatic_stopCar == null)
        {
            mstatic_stopCar = this;
        }
        carController = GetComponent<CarController>();
    }

    void OnDisable()
    {
        if (mstatic_stopCar != null)
        {
            mstatic_stopCar = null;
        }
    }

    public void StopCar()
    {
        carController.rigidbody.velocity = Vector3.zero;
    }

}
