// Stands in for the Unity engine: objects, components and the scripts' base class.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		// Takes effect at the end of the frame
		public static void Destroy (Object obj) {
			Player.destroyed.Add (obj);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();

		// A new object lives in the loaded scene
		public GameObject (string name) {
			this.name = name;
			Player.objects.Add (this);
			AddComponent<Transform> ();
		}

		public Transform transform => GetComponent<Transform> ();

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public static GameObject Find (string name) => Player.objects.Find (o => o.name == name);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => gameObject.GetComponent<Animation> ();
		public AudioSource audio => gameObject.GetComponent<AudioSource> ();
		public Collider collider => gameObject.GetComponent<Collider> ();
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Player.invokes.Add ((this, methodName, Time.time + time));
		}
	}

	public class Transform : Component {
		public Vector3 position;

		public void Translate (Vector3 translation) {
			position = new Vector3 (position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public class Animation : Component {
		// The clip that plays, null when stopped
		public string playing;

		public void Play (string animation) {
			playing = animation;
		}

		// Waits for the clip that plays to end; the stand-in's blank clips never end by themselves
		public void PlayQueued (string animation) {
			playing = playing ?? animation;
		}

		public void Stop () {
			playing = null;
		}
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			Player.events.Add ("sound " + clip.name);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Collision {
		public GameObject gameObject;
	}

	// Blank placeholders for art and sound
	public class AudioClip : Object {
	}

	public class Texture : Object {
	}
}
