// Stand-in for iTween (a Unity tweening plug-in), which can't be had here:
// ScaleTo tweens localScale to "scale" over "time" seconds, easing out
// on a circle, looping ping-pong; Stop ends the tweens on an object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeOutCirc
	}
	
	public enum LoopType
	{
		none,
		pingPong
	}
	
	Vector3 m_from;
	Vector3 m_to;
	float m_time = 1.0f;
	float m_elapsed = 0.0f;
	LoopType m_loopType = LoopType.none;
	
	public static Hashtable Hash(params object[] a_args)
	{
		Hashtable hash = new Hashtable();
		for(int i = 0; i + 1 < a_args.Length; i += 2)
		{
			hash[a_args[i]] = a_args[i + 1];
		}
		return hash;
	}
	
	public static void ScaleTo(GameObject a_target, Hashtable a_args)
	{
		iTween tween = a_target.AddComponent<iTween>();
		tween.m_from = a_target.transform.localScale;
		tween.m_to = (Vector3)a_args["scale"];
		tween.m_time = Convert.ToSingle(a_args["time"]);
		if(a_args.ContainsKey("looptype"))
		{
			tween.m_loopType = (LoopType)a_args["looptype"];
		}
	}
	
	public static void Stop(GameObject a_target)
	{
		iTween tween = a_target.GetComponent<iTween>();
		while(tween)
		{
			tween.m_destroyed = true;
			a_target.m_components.Remove(tween);
			tween = a_target.GetComponent<iTween>();
		}
	}
	
	void Update()
	{
		m_elapsed += Time.deltaTime;
		float phase = m_elapsed / m_time;
		float t = phase - (float)Math.Floor(phase);
		if(m_loopType == LoopType.pingPong && ((int)phase) % 2 == 1)
		{
			t = 1.0f - t;
		}
		else if(m_loopType == LoopType.none && phase >= 1.0f)
		{
			t = 1.0f;
			Destroy(this);
		}
		float eased = (float)Math.Sqrt(1.0f - (t - 1.0f) * (t - 1.0f));
		transform.localScale = m_from + (m_to - m_from) * eased;
	}
}
