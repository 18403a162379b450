/*
 * Spins the object about its local z axis at m_speed degrees per second; at the default of 10 one
 * full turn takes 36 seconds.
 */
using UnityEngine;

public class ObjectRotator : MonoBehaviour
{
    public bool m_reverse;
    public float m_speed = 10f;

    private void Start()
    {
        if (this.m_reverse)
        {
            // Negated once at Start, so a later change to m_reverse has no effect.
            this.m_speed = -this.m_speed;
        }
    }

    private void Update()
    {
        base.transform.Rotate(Vector3.forward * (this.m_speed * Time.deltaTime));
    }
}
