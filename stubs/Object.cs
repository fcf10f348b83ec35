// Stand-in for the Unity engine (UnityEngine.dll), not the engine itself: the object model
// (Object, GameObject, Component, MonoBehaviour, Transform), only the members that the project calls,
// each doing what Unity does with it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool mDestroyed;
		string mName = "";

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool Dead(Object o)
		{
			return ReferenceEquals(o, null) || o.mDestroyed;
		}

		// Unity's "fake null": a destroyed object equals null and is false.
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
				return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !Dead(o);
		}

		public static Object Instantiate(Object original)
		{
			// The original is cast to GameObject, so instantiating a component throws
			// InvalidCastException in this stub, while Unity clones the component's whole object
			// and returns the copied component.
			return Engine.Clone((GameObject)original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject)original, true, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			// Only a GameObject is queued. Any other Object, such as a component, is silently
			// ignored here, whereas Unity removes that component from its object.
			GameObject go = obj as GameObject;
			if (go)
				Engine.sPendingDestroy.Add(go);
		}

		/// <summary>
		/// A component passed here throws InvalidCastException, while Unity accepts it and keeps
		/// its object across level loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).mKeep = true;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> mComponents = new List<Component>();
		[NonSerialized] internal bool mKeep;
		bool mActive = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			Engine.sObjects.Add(this);
			transform = (Transform)Engine.Add(this, typeof(Transform));
		}

		public bool activeSelf { get { return mActive; } }

		public bool activeInHierarchy
		{
			get { return mActive && !mDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			mActive = value;
			Engine.AwakeAll();
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Engine.Add(this, typeof(T));
			Engine.AwakeAll();
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in mComponents)
				if (c is T && !c.mDestroyed)
					return (T)c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in mComponents)
				if (c.GetType().Name == type && !c.mDestroyed)
					return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive) where T : Component
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in mComponents)
				if (c is T)
					found.Add((T)c);
			foreach (Transform child in transform.mChildren)
				child.gameObject.Collect(found, includeInactive);
		}

		/// <summary>
		/// A method that no component defines is silently skipped in this stub, whereas Unity by
		/// default logs a "has no receiver" error.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in mComponents.ToArray())
				if (c is MonoBehaviour)
					Engine.Call((MonoBehaviour)c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.sObjects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

		public T GetComponent<T>() where T : Component
		{
			return mGameObject.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return mGameObject.GetComponent(type);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return mGameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public GUIText guiText { get { return mGameObject.guiText; } }
		public GUITexture guiTexture { get { return mGameObject.guiTexture; } }
		public Camera camera { get { return mGameObject.camera; } }
		public Renderer renderer { get { return mGameObject.renderer; } }
		public Rigidbody rigidbody { get { return mGameObject.rigidbody; } }
		public Collider collider { get { return mGameObject.collider; } }
		public AudioSource audio { get { return mGameObject.audio; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool mAwoken, mStarted;

		// Runs the named method as a coroutine: up to its first yield now, then one step a frame.
		public void StartCoroutine(string methodName, object value = null)
		{
			System.Collections.IEnumerator routine = (System.Collections.IEnumerator)Engine.Call(this, methodName, value);
			if (routine != null && routine.MoveNext())
				Engine.sCoroutines.Add(Tuple.Create(this, routine));
		}
	}

	public class Transform : Component
	{
		[NonSerialized] internal List<Transform> mChildren = new List<Transform>();
		[NonSerialized] Transform mParent;
		Vector3 mLocalPosition;
		Quaternion mLocalRotation = Quaternion.identity;
		Vector3 mLocalScale = Vector3.one;

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }

		public Vector3 position
		{
			get { return mParent ? mParent.TransformPoint(mLocalPosition) : mLocalPosition; }
			set { mLocalPosition = mParent ? mParent.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return mParent ? mParent.rotation * mLocalRotation : mLocalRotation; }
			set { mLocalRotation = mParent ? Quaternion.Inverse(mParent.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return mParent ? Vector3.Scale(mParent.lossyScale, mLocalScale) : mLocalScale; }
		}

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 worldPosition = position, worldScale = lossyScale;
				Quaternion worldRotation = rotation;
				if (mParent)
					mParent.mChildren.Remove(this);
				mParent = value;
				if (value)
					value.mChildren.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = value ? value.lossyScale : Vector3.one;
				mLocalScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
			}
		}

		internal void Attach(Transform parent)
		{
			mParent = parent;
			parent.mChildren.Add(this);
		}

		/// <summary>
		/// Only direct children are matched, by exact name; Unity also accepts a path such as "a/b"
		/// to reach deeper descendants.
		/// </summary>
		public Transform FindChild(string name)
		{
			foreach (Transform child in mChildren)
				if (child.name == name)
					return child;
			return null;
		}

		Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, point);
			return mParent ? mParent.TransformPoint(local) : local;
		}

		Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(mLocalRotation) * ((mParent ? mParent.InverseTransformPoint(point) : point) - mLocalPosition);
			return new Vector3(local.x / mLocalScale.x, local.y / mLocalScale.y, local.z / mLocalScale.z);
		}
	}
}
