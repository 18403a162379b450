/*
 * Records the object's world position when the scene starts.
 */
using UnityEngine;

public class ObjectRoller : MonoBehaviour
{
    private Vector3 originalPos = new Vector3(0f, 0f, 0f);

    private void Start()
    {
        this.originalPos = base.transform.position;
    }
}
