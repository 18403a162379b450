/*
 * Inspector-editable time thresholds for star ratings, defaulting to 10, 20 and 30.
 */
using UnityEngine;

public class LevelConstants : MonoBehaviour
{
	public float m_star3Time = 10.0f;
	public float m_star2Time = 20.0f;
	public float m_star1Time = 30.0f;
}
