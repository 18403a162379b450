/*
 * Acts as a bounce pad for the player. Start fixes the bounce direction from the inspector flags
 * and clones the super-bounce effect. PlayAnimation passes this pad's speed to the player, plays
 * the pad's animation and plays the effect's sound unless it is already playing.
 */
using UnityEngine;

public class ObjectBouncer : MonoBehaviour
{
    private string m_bounceDirection = "up";
    private GameObject m_player;
    public GameObject m_effectSuperBounce;
    public bool m_bounceDirForwards;
    public bool m_bounceDirBackwards;
    public float m_bounceSpeed = 85f;

    private void Start()
    {
        // Forwards wins if both flags are set; with neither set the direction stays "up".
        if (this.m_bounceDirForwards)
        {
            this.m_bounceDirection = "forwards";
        }
        else if (this.m_bounceDirBackwards)
        {
            this.m_bounceDirection = "backwards";
        }
        this.m_player = GameObject.FindWithTag("PlayerScript");
        if (this.m_effectSuperBounce != null)
        {
            // The prefab reference is replaced by the clone, whose AudioSource is used in
            // PlayAnimation.
            this.m_effectSuperBounce = Instantiate(this.m_effectSuperBounce) as GameObject;
        }
    }

    public string GetBounceDirection()
    {
        return this.m_bounceDirection;
    }

    public void PlayAnimation()
    {
        if (this.m_player != null)
        {
            this.m_player.GetComponent<Player>().SetBounceSpeed(this.m_bounceSpeed);
        }
        base.animation.Play();
        if ((this.m_effectSuperBounce != null) && !this.m_effectSuperBounce.audio.isPlaying)
        {
            this.m_effectSuperBounce.audio.Play();
        }
    }
}
