// Stand-in for the Unity engine: components, the transform, and the behaviours that scripts derive from.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation;

		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Removing or hiding a parent does so to its children.
		/// </summary>
		public Transform parent;

		public Vector3 localPosition { get => position; set => position = value; }

		public void Rotate(float x, float y, float z) => rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(x, y, z));
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		internal int guiDepth;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.timers.Add(new Engine.Timer { owner = this, name = methodName, due = Time.time + time, repeat = repeatRate, run = () => Engine.Call(this, methodName) });

		public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.owner == this && t.name == methodName);

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
