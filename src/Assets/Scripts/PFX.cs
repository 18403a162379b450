/*
 * Watches the legacy particle emitter and removes a one-shot effect once it has emitted particles
 * and they have all died.
 */
using UnityEngine;

public class PFX : MonoBehaviour
{
    public bool m_oneShot;
    private bool m_particlesReleased;
    public bool m_killOnFinish;

    private void Update()
    {
        // Remembers that emission has started, so an effect that has not yet spawned particles is
        // not removed early.
        if ((base.particleEmitter.particleCount > 0) && !this.m_particlesReleased)
        {
            this.m_particlesReleased = true;
        }
        if ((this.m_oneShot && this.m_particlesReleased) && (base.particleEmitter.particleCount <= 0))
        {
            Destroy(base.gameObject);
            Destroy(this);
        }
    }
}
