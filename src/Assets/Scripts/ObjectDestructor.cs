/*
 * Kill removes this object's rigidbody, then the object itself and this component.
 */
using UnityEngine;

public class ObjectDestructor : MonoBehaviour
{
    public void Kill()
    {
        Destroy(base.rigidbody);
        Destroy(base.gameObject);
        Destroy(this);
    }
}
