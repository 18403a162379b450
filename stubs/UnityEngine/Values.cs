// Stand-in for UnityEngine (Unity 3): the value types and plain helpers
// that the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;
		
		public Vector2(float a_x, float a_y)
		{
			x = a_x;
			y = a_y;
		}
	}
	
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		
		public Vector3(float a_x, float a_y, float a_z)
		{
			x = a_x;
			y = a_y;
			z = a_z;
		}
		
		public static Vector3 zero { get { return new Vector3(0.0f, 0.0f, 0.0f); } }
		public static Vector3 one { get { return new Vector3(1.0f, 1.0f, 1.0f); } }
		public static Vector3 forward { get { return new Vector3(0.0f, 0.0f, 1.0f); } }
		
		public float this[int a_index]
		{
			// Any index other than 0 or 1 gives z in this stub, unlike Unity, which throws an
			// IndexOutOfRangeException for an index outside 0 to 2.
			get { return a_index == 0 ? x : (a_index == 1 ? y : z); }
		}
		
		public static Vector3 operator +(Vector3 a_left, Vector3 a_right)
		{
			return new Vector3(a_left.x + a_right.x, a_left.y + a_right.y, a_left.z + a_right.z);
		}
		
		public static Vector3 operator -(Vector3 a_left, Vector3 a_right)
		{
			return new Vector3(a_left.x - a_right.x, a_left.y - a_right.y, a_left.z - a_right.z);
		}
		
		public static Vector3 operator *(Vector3 a_vector, float a_value)
		{
			return new Vector3(a_vector.x * a_value, a_vector.y * a_value, a_vector.z * a_value);
		}
		
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}
	
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;
		
		public static Quaternion identity { get { return AngleAxis(0.0f, Vector3.forward); } }
		
		public static Quaternion AngleAxis(float a_angle, Vector3 a_axis)
		{
			float length = (float)Math.Sqrt(a_axis.x * a_axis.x + a_axis.y * a_axis.y + a_axis.z * a_axis.z);
			float half = a_angle * (float)Math.PI / 360.0f;
			float s = length > 0.0f ? (float)Math.Sin(half) / length : 0.0f;
			Quaternion q;
			q.x = a_axis.x * s;
			q.y = a_axis.y * s;
			q.z = a_axis.z * s;
			q.w = (float)Math.Cos(half);
			return q;
		}
		
		// z, then x, then y, as Unity turns
		public static Quaternion Euler(Vector3 a_euler)
		{
			return AngleAxis(a_euler.y, new Vector3(0.0f, 1.0f, 0.0f)) * AngleAxis(a_euler.x, new Vector3(1.0f, 0.0f, 0.0f)) * AngleAxis(a_euler.z, Vector3.forward);
		}
		
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			Quaternion q;
			q.w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z;
			q.x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y;
			q.y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x;
			q.z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w;
			return q;
		}
	}
	
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
		
		public Color(float a_r, float a_g, float a_b, float a_a)
		{
			r = a_r;
			g = a_g;
			b = a_b;
			a = a_a;
		}
	}
	
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;
		
		public Rect(float a_x, float a_y, float a_width, float a_height)
		{
			x = a_x;
			y = a_y;
			width = a_width;
			height = a_height;
		}
		
		public bool Contains(Vector2 a_point)
		{
			return a_point.x >= x && a_point.x < x + width && a_point.y >= y && a_point.y < y + height;
		}
	}
	
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}
	
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}
	
	public enum KeyCode
	{
		Escape
	}
	
	public static class Mathf
	{
		public static int CeilToInt(float a_value)
		{
			return (int)Math.Ceiling(a_value);
		}
	}
	
	public static class Random
	{
		static System.Random s_random = new System.Random();
		
		// max is left out, as in Unity
		public static int Range(int a_min, int a_max)
		{
			return s_random.Next(a_min, a_max);
		}
	}
	
	// one frame is 0.02 s
	public static class Time
	{
		public static float time { get; internal set; }
		
		public static float deltaTime { get { return 0.02f; } }
	}
}
