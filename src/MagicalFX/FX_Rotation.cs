/*
 * Rotates the object by Speed degrees each physics step, so spin follows the fixed timestep.
 */
using UnityEngine;

namespace MagicalFX
{
    public class FX_Rotation : MonoBehaviour
    {

        public Vector3 Speed = Vector3.up;

        // Use this for initialization
        void Start()
        {

        }

        void FixedUpdate()
        {
            this.transform.Rotate(Speed);
        }

    }
}
