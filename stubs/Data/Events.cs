// Part of the Unity engine stand-in: UnityEngine.Events (UnityAction, UnityEvent).
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[System.Serializable]
	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }

		// Instantiate: the copy's listeners call the copy's own components where the original's did.
		internal UnityEvent CloneFor(System.Func<object, object> map)
		{
			UnityEvent copy = (UnityEvent)System.Activator.CreateInstance(GetType());
			foreach (UnityAction call in listeners)
			{
				object target = call.Target == null ? null : map(call.Target);
				copy.listeners.Add(target == call.Target ? call : (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), target, call.Method));
			}
			return copy;
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}
