using UnityEngine;

public class HandBrake : MonoBehaviour {

    public static HandBrake mstatic_stopCar;

    private CarController carSpeed;

    /// <summary>
    /// Registers the instance and takes the car controller from its object.
    /// </summary>
    void OnEnable()
    {
        if (mstatic_stopCar == null)
        {
            mstatic_stopCar = this;
        }
        carSpeed = GetComponent<CarController>();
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
        carSpeed.rigidbody.velocity = Vector3.zero;
    }

}
