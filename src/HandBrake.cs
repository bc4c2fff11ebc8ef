using UnityEngine;

public class HandBrake : MonoBehaviour {

    public static HandBrake mstatic_stopCar;

    private CarController carSpeed;

    /// <summary>
    /// Unity calls OnEnable only, so this method is never called by the engine and the instance is
    /// never registered by it.
    /// </summary>
    void OnEnbale()
    {
        if (mstatic_stopCar == null)
        {
            mstatic_stopCar = this;
        }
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
    }

}
