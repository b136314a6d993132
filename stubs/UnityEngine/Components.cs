// Stand-in for the Unity engine (not Unity itself): the built-in components and assets that the
// game's scripts use. They hold their values; nothing is drawn, heard or collided.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>Position and rotation relative to the parent; scale is kept but not applied to children.</summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parent ? parent.position + parent.rotation * localPosition : localPosition; }
			set { localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value; }
		}

		public Quaternion rotation {
			get { return parent ? parent.rotation * localRotation : localRotation; }
			set { localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value; }
		}

		/// <summary>Setting it keeps the world position and rotation, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value) {
					value.children.Add(this);
				}
				position = worldPosition;
				rotation = worldRotation;
			}
		}
	}

	public class Renderer : Component {
		public Material material;
		public bool enabled = true;
	}

	public class Collider : Component {
		public bool isTrigger;
		public bool enabled = true;
	}

	/// <summary>The frame loop moves it by its velocity; no gravity, no collisions.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour {
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
	}

	public class Skybox : Behaviour {
		public Material material;
	}

	public class Light : Behaviour {
		public Color color;
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue(name, out bool value) && value;
		}
	}

	public class AudioSource : Behaviour {
		/// <summary>There is no sound device: it writes which clip plays where.</summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine("Sound: " + clip.name + " plays at " + position);
		}
	}

	public class Material : Object {
		public Texture mainTexture;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor (string name, Color color) {
			colors[name] = color;
		}

		public Color GetColor (string name) {
			colors.TryGetValue(name, out Color color);
			return color;
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class AudioClip : Object {
	}

	/// <summary>What OnCollisionEnter receives: the host names the other object.</summary>
	public class Collision {
		public Collision (GameObject other) {
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;

		public RequireComponent (Type requiredComponent) {
			m_Type0 = requiredComponent;
		}
	}
}
