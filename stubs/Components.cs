// Stand-in for the Unity engine (UnityEngine.dll), not the engine itself: cameras, renderers, GUI
// elements, sound, rigidbodies and box colliders. Nothing is drawn and nothing sounds: a played clip
// prints "sound: NAME" while the listener's volume is above 0.
using System;

namespace UnityEngine
{
	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name + " (Instance)";
			color = source.color;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float depth;
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.sObjects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera && go.camera.enabled)
						return go.camera;
				return null;
			}
		}

		// The view's half extents at distance 1.
		Vector3 Frustum(Vector3 screen)
		{
			float tan = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			return new Vector3((screen.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height, (screen.y / Screen.height * 2f - 1f) * tan, 1f);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, transform.rotation * Frustum(position));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * (Frustum(position) * position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector3 unit = Frustum(new Vector3(Screen.width, Screen.height, 0f));
			return new Vector3((local.x / local.z / unit.x + 1f) / 2f * Screen.width, (local.y / local.z / unit.y + 1f) / 2f * Screen.height, local.z);
		}
	}

	public class Renderer : Behaviour
	{
		Material mSharedMaterial;
		[NonSerialized] bool mInstanced;

		public Material sharedMaterial { get { return mSharedMaterial; } set { mSharedMaterial = value; mInstanced = false; } }

		// As in Unity, reading the material gives this renderer its own copy.
		public Material material
		{
			get
			{
				if (!mInstanced)
				{
					mSharedMaterial = new Material(mSharedMaterial ?? new Material());
					mInstanced = true;
				}
				return mSharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
		[NonSerialized] Material mMaterial;

		public Material material { get { return mMaterial ?? (mMaterial = new Material()); } }
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Color color = Color.white;
		public Rect pixelInset;

		/// <summary>
		/// The hit rectangle is only the inset, moved by position times screen size. The
		/// transform's scale is ignored, unlike Unity, where a GUITexture's scale adds that
		/// fraction of the screen to its size.
		/// </summary>
		public bool HitTest(Vector3 screenPosition)
		{
			float x = transform.position.x * Screen.width + pixelInset.x, y = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= x && screenPosition.x <= x + pixelInset.width && screenPosition.y >= y && screenPosition.y <= y + pixelInset.height;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip && AudioListener.volume > 0f)
				Console.WriteLine("sound: " + clip.name);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public float drag, angularDrag = 0.05f;

		// One frame: moves by the velocity and turns about the angular velocity (world axes), both slowed by their drag.
		internal void Step(float dt)
		{
			// No gravity is applied, unlike Unity, where a rigidbody falls by default unless
			// useGravity is off.
			velocity = velocity * Mathf.Clamp01(1f - drag * dt);
			angularVelocity = angularVelocity * Mathf.Clamp01(1f - angularDrag * dt);
			transform.position = transform.position + velocity * dt;
			if (angularVelocity.magnitude > 0f)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity.normalized) * transform.rotation;
		}
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}
	}

	public static class Physics
	{
		// The nearest enabled box collider on an active object whose layer is in the mask. A box is its
		// position +/- its lossy scale times its size / 2 (rotation ignored); a ray that starts inside a box misses it.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			foreach (GameObject go in Engine.sObjects)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (!box || !box.enabled || !go.activeInHierarchy || ((1 << go.layer) & layerMask) == 0)
					continue;
				Vector3 centre = go.transform.position, half = Vector3.Scale(go.transform.lossyScale, box.size) / 2f;
				float[] c = { centre.x, centre.y, centre.z }, h = { Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z) };
				float near = 0f, far = distance;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					inside &= Mathf.Abs(origin[i] - c[i]) <= h[i];
					if (direction[i] == 0f)
					{
						if (Mathf.Abs(origin[i] - c[i]) > h[i])
							far = -1f;
						continue;
					}
					float t1 = (c[i] - h[i] - origin[i]) / direction[i], t2 = (c[i] + h[i] - origin[i]) / direction[i];
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (!inside && near <= far)
				{
					hitInfo.collider = box;
					distance = near;
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, Mathf.Infinity, ~4);
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
