// Stand-in for UnityEngine (Unity 3), which can't be had here: the object
// model, components and assets that the game's scripts call, plainly.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Fields marked so are copied by Instantiate, as Unity's serializer does
	public class SerializeField : Attribute
	{
	}
	
	public class Object
	{
		public string name = string.Empty;
		
		internal bool m_destroyed = false;
		internal int m_id = ++s_lastId;
		
		static int s_lastId = 0;
		
		// a destroyed object counts as null
		public static implicit operator bool(Object a_object)
		{
			return !ReferenceEquals(a_object, null) && !a_object.m_destroyed;
		}
		
		public static bool operator ==(Object a_left, Object a_right)
		{
			if(!a_left || !a_right)
			{
				return !a_left && !a_right;
			}
			
			return ReferenceEquals(a_left, a_right);
		}
		
		public static bool operator !=(Object a_left, Object a_right)
		{
			return !(a_left == a_right);
		}
		
		/// <summary>
		/// Only a GameObject can be cloned here, and any other Object fails the cast; Unity's
		/// Instantiate also clones components and assets.
		/// </summary>
		public static Object Instantiate(Object a_original)
		{
			return Engine.Clone((GameObject)a_original);
		}
		
		public static Object Instantiate(Object a_original, Vector3 a_position, Quaternion a_rotation)
		{
			GameObject clone = Engine.Clone((GameObject)a_original);
			clone.transform.position = a_position;
			clone.transform.rotation = a_rotation;
			return clone;
		}
		
		// the object leaves at the end of the frame
		public static void Destroy(Object a_object)
		{
			if(a_object)
			{
				Engine.s_destroyQueue.Add(a_object);
			}
		}
		
		/// <summary>
		/// Only a GameObject is accepted here; Unity also takes a component and keeps that
		/// component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object a_object)
		{
			((GameObject)a_object).m_keep = true;
		}
	}
	
	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag that is not defined is
		/// set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		
		internal List<Component> m_components = new List<Component>();
		internal bool m_keep = false;
		
		public GameObject(string a_name)
		{
			name = a_name;
			transform = AddComponent<Transform>();
			Engine.s_objects.Add(this);
		}
		
		public T AddComponent<T>() where T : Component, new()
		{
			// This only creates and attaches the component; Unity runs the component's Awake
			// during AddComponent.
			T component = new T();
			component.gameObject = this;
			m_components.Add(component);
			return component;
		}
		
		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in m_components)
			{
				if(component is T)
				{
					return (T)component;
				}
			}
			
			return null;
		}
		
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		
		// live scene objects only
		public static GameObject FindWithTag(string a_tag)
		{
			foreach(GameObject gameObject in Engine.s_objects)
			{
				// A tag that is not defined gives null in this stub, unlike Unity, which throws.
				if(gameObject.tag == a_tag && gameObject)
				{
					return gameObject;
				}
			}
			
			return null;
		}
		
		public void SendMessage(string a_method)
		{
			Engine.Send(this, a_method, null);
		}
		
		public void SendMessage(string a_method, object a_value)
		{
			Engine.Send(this, a_method, a_value);
		}
	}
	
	public class Component : Object
	{
		public GameObject gameObject;
		
		internal bool m_awoken = false;
		internal bool m_started = false;
		
		public Transform transform { get { return gameObject.transform; } }
		
		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
		
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
	}
	
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
	
	public class MonoBehaviour : Behaviour
	{
		public static void print(object a_message)
		{
			Debug.Log(a_message);
		}
	}
	
	// world position is the parent's plus the local one
	public class Transform : Component
	{
		public Vector3 localPosition = Vector3.zero;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		
		internal Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();
		
		public Vector3 position
		{
			// World position ignores the parent's rotation and scale here; in Unity the local
			// position is rotated and scaled by the parent.
			get { return m_parent ? m_parent.position + localPosition : localPosition; }
			set { localPosition = m_parent ? value - m_parent.position : value; }
		}
		
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 world = position;
				if(m_parent)
				{
					m_parent.m_children.Remove(this);
				}
				m_parent = value;
				if(value)
				{
					value.m_children.Add(this);
				}
				position = world;
			}
		}
		
		public int childCount { get { return m_children.Count; } }
		
		public Transform GetChild(int a_index)
		{
			return m_children[a_index];
		}
		
		public void Rotate(Vector3 a_eulerAngles)
		{
			rotation = rotation * Quaternion.Euler(a_eulerAngles);
		}
		
		public void Rotate(Vector3 a_axis, float a_angle)
		{
			rotation = rotation * Quaternion.AngleAxis(a_angle, a_axis);
		}
	}
	
	// shown and hidden objects are told on the console
	public class Renderer : Component
	{
		public Material material = new Material();
		
		[SerializeField] bool m_enabled = true;
		
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if(value != m_enabled && Engine.s_inFrame)
				{
					Console.WriteLine((value ? "[shown] " : "[hidden] ") + gameObject.name);
				}
				m_enabled = value;
			}
		}
	}
	
	public class Material : Object
	{
		Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		
		public Color GetColor(string a_name)
		{
			Color color;
			m_colors.TryGetValue(a_name, out color);
			return color;
		}
		
		public void SetColor(string a_name, Color a_color)
		{
			m_colors[a_name] = a_color;
		}
	}
	
	public class Collider : Behaviour
	{
		public bool isTrigger = false;
	}
	
	// the box is the transform's position and scale times centre and size
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}
	
	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public float mass = 1.0f;
		
		public void AddForce(Vector3 a_force)
		{
			velocity = velocity + a_force * (Time.deltaTime / mass);
		}
	}
	
	public class Collision
	{
		public GameObject gameObject;
	}
	
	public class AudioClip : Object
	{
		/// <summary>
		/// Every clip lasts 0.5 seconds here; Unity gives the length of the loaded audio.
		/// </summary>
		public float length = 0.5f;
	}
	
	// sounds are told on the console; a clip plays for its length
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		
		float m_stopTime = 0.0f;
		
		public bool isPlaying { get { return Time.time < m_stopTime; } }
		
		public void Play()
		{
			Console.WriteLine("[sound] " + gameObject.name);
			m_stopTime = Time.time + (clip ? clip.length : 0.0f);
		}
	}
	
	public class Animation : Behaviour
	{
		public void Play()
		{
			Console.WriteLine("[animation] " + gameObject.name);
		}
	}
	
	public class ParticleSystem : Component
	{
		public bool isPlaying = false;
		
		public void Play()
		{
			isPlaying = true;
		}
		
		public void Stop()
		{
			isPlaying = false;
		}
	}
	
	// one burst of particles that live maxEnergy seconds
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float maxEmission = 10.0f;
		public float maxEnergy = 0.5f;
		
		int m_particleCount = 0;
		float m_age = 0.0f;
		
		public int particleCount { get { return m_particleCount; } }
		
		void Update()
		{
			if(emit)
			{
				m_particleCount = (int)maxEmission;
				emit = false;
			}
			else if(m_particleCount > 0)
			{
				m_age += Time.deltaTime;
				if(m_age > maxEnergy)
				{
					m_particleCount = 0;
				}
			}
		}
	}
	
	// looks straight ahead; the view is orthographicSize * 2 high
	public class Camera : Behaviour
	{
		public float orthographicSize = 19.2f;
		
		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindWithTag("MainCamera");
				return camera ? camera.GetComponent<Camera>() : null;
			}
		}
		
		public Ray ScreenPointToRay(Vector3 a_position)
		{
			float unitsPerPixel = orthographicSize * 2.0f / Screen.height;
			Vector3 offset = new Vector3((a_position.x - Screen.width * 0.5f) * unitsPerPixel, (a_position.y - Screen.height * 0.5f) * unitsPerPixel, 0.0f);
			return new Ray(transform.position + offset, Vector3.forward);
		}
	}
	
	public class Texture : Object
	{
	}
	
	public class Texture2D : Texture
	{
	}
	
	public class GUISkin : Object
	{
	}
}
