/*
 * Shows a "new record" badge after a delay. Start clones the particle prefab one unit toward the
 * camera, parents it, stops it and hides the badge. Show only arms a timer; Update does the actual
 * reveal, with particles, a ping-pong scale pulse and sound, once the delay has passed.
 */
using System.Collections;
using UnityEngine;

public class NewRecord : MonoBehaviour
{
    public GameObject m_pfxOnShow;
    public float m_showDelay;
    private bool m_show;
    private float m_showTimer;

    private void Start()
    {
        if (this.m_pfxOnShow != null)
        {
            // The field is replaced by the clone, so later code uses the instance rather than the
            // prefab.
            this.m_pfxOnShow = Instantiate(this.m_pfxOnShow, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 1f), this.m_pfxOnShow.transform.rotation) as GameObject;
            this.m_pfxOnShow.transform.parent = base.transform;
        }
        if (this.m_pfxOnShow != null)
        {
            this.m_pfxOnShow.GetComponent<ParticleSystem>().Stop();
        }
        this.Hide();
    }

    private void Update()
    {
        if (this.m_show)
        {
            this.m_showTimer += 1f * Time.deltaTime;
            // m_showTimer is never reset, so a later Show after the first reveal fires on the very
            // next frame.
            if (this.m_showTimer > this.m_showDelay)
            {
                base.transform.renderer.enabled = true;
                if (this.m_pfxOnShow != null)
                {
                    this.m_pfxOnShow.GetComponent<ParticleSystem>().Play();
                }
                Hashtable args = iTween.Hash("scale", new Vector3(1.15f, 1.15f, 1f), "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc, "looptype", iTween.LoopType.pingPong, "ignoretimescale", true);
                iTween.Stop(base.gameObject);
                // Resetting the scale before ScaleTo makes the pulse run from 1 to 1.15 even if a
                // previous tween had left it mid-way.
                base.transform.localScale = Vector3.one;
                iTween.ScaleTo(base.gameObject, args);
                if (base.audio != null)
                {
                    base.audio.Play();
                }
                this.m_show = false;
            }
        }
    }

    public void Hide()
    {
        base.transform.renderer.enabled = false;
        // Also disables the UIButton so the hidden badge ignores input; the reveal in Update only
        // turns the renderer back on.
        base.GetComponent<UIButton>().controlIsEnabled = false;
    }

    public void Show()
    {
        this.m_show = true;
    }
}
