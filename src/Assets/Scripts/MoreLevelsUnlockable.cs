/*
 * Holds an object still until Unlock is called, then moves it back and forth along one axis. After
 * Unlock it waits m_initPauseTimeMax seconds, then alternates a rest of m_phaseTime with a move of
 * m_moveDistanceMax at m_speed units per second, outward and then back. With the defaults of 20
 * units at 50 per second, each move lasts 0.4 seconds between 1.5-second rests.
 */
using UnityEngine;

public class MoreLevelsUnlockable : MonoBehaviour
{
    private float m_initPauseTime;
    public float m_initPauseTimeMax;
    private float m_moveDistance;
    public float m_moveDistanceMax = 20f;
    public bool m_moveAxisX;
    public bool m_moveAxisY = true;
    public bool m_moveAxisZ;
    private Vector3 m_originalPos;
    private float m_startTime;
    public bool m_locked = true;
    private bool m_moveOut = true;
    public float m_phaseTime = 1.5f;
    public float m_speed = 50f;
    private bool m_initPause = true;

    private void Start()
    {
        this.m_originalPos = base.transform.position;
        // The first rest also runs before the first outward move.
        this.m_startTime = this.m_phaseTime;
    }

    private void Update()
    {
        if (!this.m_locked)
        {
            if (this.m_initPause)
            {
                // This wait begins only after Unlock, not when the scene starts.
                this.m_initPauseTime += 1f * Time.deltaTime;
                if (this.m_initPauseTime > this.m_initPauseTimeMax)
                {
                    this.m_initPause = false;
                }
            }
            else if (this.m_startTime > 0f)
            {
                this.m_startTime -= 1f * Time.deltaTime;
            }
            else
            {
                if (this.m_moveOut)
                {
                    this.m_moveDistance += this.m_speed * Time.deltaTime;
                    // The distance can overshoot the maximum by one frame's step before the
                    // direction flips.
                    if (this.m_moveDistance >= this.m_moveDistanceMax)
                    {
                        this.m_moveOut = false;
                        this.m_startTime = this.m_phaseTime;
                    }
                }
                else
                {
                    this.m_moveDistance -= this.m_speed * Time.deltaTime;
                    if (this.m_moveDistance <= 0f)
                    {
                        this.m_moveOut = true;
                        this.m_startTime = this.m_phaseTime;
                    }
                }
                // X takes priority over Y; the Z branch is used whenever both X and Y are off.
                if (this.m_moveAxisX)
                {
                    base.transform.position = new Vector3(this.m_originalPos.x + this.m_moveDistance, base.transform.position.y, base.transform.position.z);
                    // When the return step goes below zero, the whole position snaps back to the
                    // start point recorded in Start, including the other two axes.
                    if (base.transform.position.x < this.m_originalPos.x)
                    {
                        base.transform.position = this.m_originalPos;
                    }
                }
                else if (this.m_moveAxisY)
                {
                    base.transform.position = new Vector3(base.transform.position.x, this.m_originalPos.y + this.m_moveDistance, base.transform.position.z);
                    if (base.transform.position.y < this.m_originalPos.y)
                    {
                        base.transform.position = this.m_originalPos;
                    }
                }
                else
                {
                    base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, this.m_originalPos.z + this.m_moveDistance);
                    if (base.transform.position.z < this.m_originalPos.z)
                    {
                        base.transform.position = this.m_originalPos;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only clears the lock; the timers keep whatever values they already have.
    /// </summary>
    public void Unlock()
    {
        this.m_locked = false;
    }
}
