// A stand-in for the Unity engine, not Unity itself (see Objects.cs). This file: the built-in components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Position is hierarchical (the parent's position plus the local one); scale and rotation are not.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = new Quaternion { forward = new Vector3(0, 0, 1) };
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>Setting it keeps the local position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward { get { return rotation.forward; } }

		public void LookAt(Transform target)
		{
			rotation = new Quaternion { forward = (target.position - position).normalized };
		}
	}

	/// <summary>An orthographic camera, orthographicSize world units from the screen's centre to its top.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		Vector3 right { get { return Vector3.Cross(new Vector3(0, 1, 0), transform.forward).normalized; } }
		Vector3 up { get { return Vector3.Cross(transform.forward, right); } }
		float pixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = transform.position + right * ((position.x - Screen.width / 2f) / pixelsPerUnit)
				+ up * ((position.y - Screen.height / 2f) / pixelsPerUnit);
			return new Ray(origin, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + Vector3.Dot(d, right) * pixelsPerUnit,
				Screen.height / 2f + Vector3.Dot(d, up) * pixelsPerUnit, Vector3.Dot(d, transform.forward));
		}
	}

	public class AudioClip : Object { }

	/// <summary>Prints the name of each clip it plays.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public enum QueueMode { PlayNow }

	public class AnimationState
	{
		public float speed = 1;
	}

	/// <summary>Keeps the name of the clip that plays now, and each clip's state.</summary>
	public class Animation : Behaviour
	{
		public string playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play(string animation) { playing = animation; }
		public void PlayQueued(string animation, QueueMode queue) { playing = animation; }
	}

	public class Collider : Behaviour { }

	/// <summary>A box of size times the object's scale, centred on its position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision
	{
		public Collider collider;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer { }
}
