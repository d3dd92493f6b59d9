// Stand-in for the Unity engine: the base of everything the engine holds; a destroyed object equals null.
namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object o && this == o;

		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// A GameObject is copied with its components into the scene, which then get Awake; other
		/// objects are copied as they are.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			if (original is not GameObject source)
				return (T)original.MemberwiseClone();
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.active = source.active;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b)
					b.awoken = b.started = false;
				copy.components.Add(clone);
			}
			Engine.Awake(copy);
			return copy as T;
		}

		public static void Destroy(Object obj) => Engine.DestroyNow(obj);

		public static void Destroy(Object obj, float t) => Engine.After(t, () => Engine.DestroyNow(obj));

		public static void DontDestroyOnLoad(Object target)
		{
			if (target is Component c)
				target = c.gameObject;
			if (target is GameObject go)
				go.kept = true;
		}
	}
}
