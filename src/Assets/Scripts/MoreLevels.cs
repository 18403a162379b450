/*
 * Drives a locked "more levels" display tied to one in-app purchase index. Start finds ConstantObj
 * and starts the indicator pulsing between m_minScale and m_maxScale. FixedUpdate polls
 * ConstantObj each physics step until the item counts as purchased, then unlocks the linked
 * objects once.
 */
using System.Collections;
using UnityEngine;

public class MoreLevels : MonoBehaviour
{
    public bool m_recordMinScaleOnAwake;
    public int m_IAPIndex;
    public Material m_unlockedMaterial;
    public bool m_unlockArea;
    public bool m_pulse = true;
    private GameObject m_constantObj;
    public GameObject m_indicator;
    public GameObject[] m_objsToUnlock;
    public GameObject m_moreLevelDisplay;
    public Vector3 m_minScale = new Vector3(1f, 1f, 1f);
    public Vector3 m_maxScale = new Vector3(1.15f, 1.15f, 1.15f);
    public float m_speedVal = 0.75f;

    private void FixedUpdate()
    {
        // m_unlockArea acts as a done flag; setting it in the inspector skips the unlock entirely.
        if (((this.m_constantObj != null) && !this.m_unlockArea) && this.m_constantObj.GetComponent<ConstantObj>().CheckIfItemIsPurchased(this.m_IAPIndex))
        {
            for (int i = 0; i < this.m_objsToUnlock.Length; i++)
            {
                // Only linked objects carrying MoreLevelsUnlockable are unlocked; the others are
                // left as they are.
                if (this.m_objsToUnlock[i].GetComponent<MoreLevelsUnlockable>())
                {
                    this.m_objsToUnlock[i].GetComponent<MoreLevelsUnlockable>().Unlock();
                }
            }
            if (this.m_unlockedMaterial && this.m_moreLevelDisplay)
            {
                this.m_moreLevelDisplay.transform.renderer.material = this.m_unlockedMaterial;
            }
            if (this.m_indicator != null)
            {
                Destroy(this.m_indicator);
            }
            this.m_unlockArea = true;
        }
    }

    private void Start()
    {
        this.m_constantObj = GameObject.FindWithTag("ConstantObj");
        // Taking the current scale as the minimum makes the pulse grow from the object's own size
        // rather than from 1.
        if (this.m_recordMinScaleOnAwake)
        {
            this.m_minScale = base.transform.localScale;
        }
        if (this.m_indicator != null)
        {
            // Ping-pong with ignoretimescale keeps the pulse running even while the game is paused
            // by time scale.
            Hashtable args = iTween.Hash("scale", this.m_maxScale, "time", this.m_speedVal, "easetype", iTween.EaseType.easeOutCirc, "looptype", iTween.LoopType.pingPong, "ignoretimescale", true);
            iTween.Stop(this.m_indicator);
            this.m_indicator.transform.localScale = this.m_minScale;
            iTween.ScaleTo(this.m_indicator, args);
        }
    }
}
