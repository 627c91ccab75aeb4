// Stand-in for Unity's built-in components. They keep the state that scripts set; drawing, animation
// playback and physics are the engine's and are not rebuilt. Sounds are reported on standard output.
namespace UnityEngine
{
	public enum AnimatorUpdateMode { Normal, UnscaledTime }

	public class Animator : Behaviour
	{
		readonly System.Collections.Generic.Dictionary<string, bool> bools = new System.Collections.Generic.Dictionary<string, bool>();
		public AnimatorUpdateMode updateMode;

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}
	}

	public class Animation : Behaviour
	{
		public bool Play() { return true; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip) { System.Console.WriteLine("sound: " + (clip ? clip.name : "none")); }
		public void Stop() { }
	}

	public class AudioListener : Behaviour { }

	public class Rigidbody : Component
	{
		public bool isKinematic, freezeRotation;
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 1280, pixelHeight = 720;
	}

	public class Material : Object { }

	public class MeshRenderer : Component
	{
		Material[] list = new Material[1];

		public Material material
		{
			get { return list[0]; }
			set { list[0] = value; }
		}

		/// <summary>A copy: a change shows only once the array is assigned back.</summary>
		public Material[] materials
		{
			get { return (Material[])list.Clone(); }
			set { list = (Material[])value.Clone(); }
		}
	}

	public class SpriteRenderer : Behaviour { }

	/// <summary>Nothing draws here, so the pixels are not kept.</summary>
	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public static class Physics
	{
		/// <summary>There is no geometry here: nothing is ever hit.</summary>
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute { }

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HideInInspector : System.Attribute { }

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SpaceAttribute : System.Attribute
	{
		public SpaceAttribute(float height) { }
	}

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}
}

namespace UnityEngine.AI
{
	/// <summary>There is no navigation mesh: the agent moves its object straight toward its destination.</summary>
	public class NavMeshAgent : MonoBehaviour
	{
		public float speed = 3.5f;
		Vector3? destination;
		bool stopped;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public void Stop() { stopped = true; }

		void Update()
		{
			if (stopped || destination == null)
				return;
			Vector3 way = destination.Value - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = way.magnitude <= step ? destination.Value : transform.position + way * (step / way.magnitude);
		}
	}

	public class NavMeshObstacle : Behaviour { }
}
