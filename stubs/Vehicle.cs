// Stand-ins for the vehicle physics package: the scripts only find these components, so they are
// plain MonoBehaviours that drive nothing.
using UnityEngine;

public class CarController : MonoBehaviour
{
}

public class Wheel : MonoBehaviour
{
}
