// Stand-in for the EVP vehicle-physics package: plain components holding what the scripts hand over.
// No vehicle is simulated here.
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
    }

    public class VehicleManager : MonoBehaviour
    {
        public VehicleController[] vehicles;
    }

    public class VehicleStandardInput : MonoBehaviour
    {
        public VehicleController target;
    }

    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public Transform targetFixedPosition;
    }
}
