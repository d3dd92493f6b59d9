// Stand-in for the Unity engine: an object of the scene with its components.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		internal bool active = true;

		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];

		public GameObject gameObject => this;

		public bool activeSelf => active;

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (!Engine.building && Engine.objects.Contains(this))
				Engine.Awake(this);
			return component;
		}

		/// <summary>
		/// The first active object of the scene with that name.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
	}
}
