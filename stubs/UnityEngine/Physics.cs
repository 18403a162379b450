// Stand-in for UnityEngine (Unity 3): plain physics of boxes. Rigidbodies
// fall and move, are pushed out of solid boxes, and triggers tell both sides.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		
		public Ray(Vector3 a_origin, Vector3 a_direction)
		{
			origin = a_origin;
			direction = a_direction;
		}
	}
	
	public struct RaycastHit
	{
		public Collider collider;
	}
	
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0.0f, -9.81f, 0.0f);
		
		static HashSet<long> s_contacts = new HashSet<long>();
		static Dictionary<long, BoxCollider[]> s_triggers = new Dictionary<long, BoxCollider[]>();
		
		public static RaycastHit[] RaycastAll(Ray a_ray)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach(BoxCollider box in Boxes())
			{
				Vector3 min, max;
				Bounds(box, out min, out max);
				float near = 0.0f;
				float far = float.MaxValue;
				for(int i = 0; i < 3; i++)
				{
					if(Math.Abs(a_ray.direction[i]) < 1e-6f)
					{
						if(a_ray.origin[i] < min[i] || a_ray.origin[i] > max[i])
						{
							far = -1.0f;
						}
						continue;
					}
					float t1 = (min[i] - a_ray.origin[i]) / a_ray.direction[i];
					float t2 = (max[i] - a_ray.origin[i]) / a_ray.direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if(near <= far)
				{
					// Only the collider is filled in; Unity's hits also carry the point, normal
					// and distance.
					RaycastHit hit = new RaycastHit();
					hit.collider = box;
					hits.Add(hit);
				}
			}
			return hits.ToArray();
		}
		
		static List<BoxCollider> Boxes()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach(Component component in Engine.Components())
			{
				if(component is BoxCollider && ((BoxCollider)component).enabled)
				{
					boxes.Add((BoxCollider)component);
				}
			}
			return boxes;
		}
		
		static void Bounds(BoxCollider a_box, out Vector3 a_min, out Vector3 a_max)
		{
			Vector3 scale = a_box.transform.localScale;
			Vector3 center = a_box.transform.position + new Vector3(a_box.center.x * scale.x, a_box.center.y * scale.y, a_box.center.z * scale.z);
			Vector3 half = new Vector3(Math.Abs(a_box.size.x * scale.x), Math.Abs(a_box.size.y * scale.y), Math.Abs(a_box.size.z * scale.z)) * 0.5f;
			a_min = center - half;
			a_max = center + half;
		}
		
		static bool Overlap(BoxCollider a_one, BoxCollider a_two)
		{
			Vector3 min1, max1, min2, max2;
			Bounds(a_one, out min1, out max1);
			Bounds(a_two, out min2, out max2);
			for(int i = 0; i < 3; i++)
			{
				if(min1[i] >= max2[i] || max1[i] <= min2[i])
				{
					return false;
				}
			}
			return true;
		}
		
		static long Key(Object a_one, Object a_two)
		{
			return ((long)Math.Min(a_one.m_id, a_two.m_id) << 32) | (long)Math.Max(a_one.m_id, a_two.m_id);
		}
		
		// one step: move the bodies, push them out of solid boxes, then the triggers
		internal static void Step()
		{
			List<BoxCollider> boxes = Boxes();
			HashSet<long> contacts = new HashSet<long>();
			foreach(Component component in Engine.Components())
			{
				Rigidbody body = component as Rigidbody;
				if(body == null || !body)
				{
					continue;
				}
				// Every Rigidbody falls and moves here; Unity's isKinematic and useGravity
				// switches do not exist in this stub.
				body.velocity = body.velocity + gravity * Time.deltaTime;
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
				BoxCollider own = body.GetComponent<BoxCollider>();
				if(!own || !own.enabled || own.isTrigger)
				{
					continue;
				}
				foreach(BoxCollider other in boxes)
				{
					if(other.isTrigger || other.gameObject == body.gameObject || !Overlap(own, other))
					{
						continue;
					}
					Push(body, own, other);
					if(contacts.Add(Key(own, other)) && !s_contacts.Contains(Key(own, other)))
					{
						Collision hit = new Collision();
						hit.gameObject = other.gameObject;
						// Only OnCollisionEnter is sent here; Unity also sends OnCollisionStay and
						// OnCollisionExit.
						Engine.Send(own.gameObject, "OnCollisionEnter", hit);
						Collision hitBack = new Collision();
						hitBack.gameObject = own.gameObject;
						Engine.Send(other.gameObject, "OnCollisionEnter", hitBack);
					}
				}
			}
			s_contacts = contacts;
			
			Dictionary<long, BoxCollider[]> triggers = new Dictionary<long, BoxCollider[]>();
			for(int i = 0; i < boxes.Count; i++)
			{
				for(int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider one = boxes[i];
					BoxCollider two = boxes[j];
					// Any overlapping pair that includes a trigger gets messages, even two boxes
					// without a Rigidbody; Unity sends trigger messages only when one of the pair
					// has a Rigidbody.
					if((one.isTrigger || two.isTrigger) && one.gameObject != two.gameObject && Overlap(one, two))
					{
						long key = Key(one, two);
						triggers[key] = new BoxCollider[] { one, two };
						string message = s_triggers.ContainsKey(key) ? "OnTriggerStay" : "OnTriggerEnter";
						Engine.Send(one.gameObject, message, two);
						Engine.Send(two.gameObject, message, one);
					}
				}
			}
			foreach(KeyValuePair<long, BoxCollider[]> pair in s_triggers)
			{
				if(!triggers.ContainsKey(pair.Key) && pair.Value[0] && pair.Value[1])
				{
					Engine.Send(pair.Value[0].gameObject, "OnTriggerExit", pair.Value[1]);
					Engine.Send(pair.Value[1].gameObject, "OnTriggerExit", pair.Value[0]);
				}
			}
			s_triggers = triggers;
		}
		
		// out along the axis of least overlap; that axis' velocity stops
		static void Push(Rigidbody a_body, BoxCollider a_own, BoxCollider a_other)
		{
			Vector3 min1, max1, min2, max2;
			Bounds(a_own, out min1, out max1);
			Bounds(a_other, out min2, out max2);
			float pushX = (min1.x + max1.x < min2.x + max2.x) ? min2.x - max1.x : max2.x - min1.x;
			float pushY = (min1.y + max1.y < min2.y + max2.y) ? min2.y - max1.y : max2.y - min1.y;
			Vector3 velocity = a_body.velocity;
			if(Math.Abs(pushX) < Math.Abs(pushY))
			{
				a_body.transform.position = a_body.transform.position + new Vector3(pushX, 0.0f, 0.0f);
				velocity.x = velocity.x * pushX < 0.0f ? 0.0f : velocity.x;
			}
			else
			{
				a_body.transform.position = a_body.transform.position + new Vector3(0.0f, pushY, 0.0f);
				velocity.y = velocity.y * pushY < 0.0f ? 0.0f : velocity.y;
			}
			a_body.velocity = velocity;
		}
	}
}
