// Stands in for the Unity engine: the UI components the scripts read and set, as plain state. A
// Slider's or Toggle's value set from code raises onValueChanged when it changes, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
		public bool IsActive() { return isActiveAndEnabled; }
	}

	public class Slider : Behaviour
	{
		float current;
		public event Action<float> onValueChanged;
		public float value
		{
			get { return current; }
			set { ValueChange.Set(ref current, value, onValueChanged); }
		}
	}

	public class Toggle : Behaviour
	{
		bool current;
		public event Action<bool> onValueChanged;
		public bool isOn
		{
			get { return current; }
			set { ValueChange.Set(ref current, value, onValueChanged); }
		}
	}

	static class ValueChange
	{
		/// Stores a control's new value and raises its onValueChanged, only when the value differs.
		internal static void Set<T>(ref T current, T value, Action<T> onValueChanged)
		{
			if (EqualityComparer<T>.Default.Equals(current, value)) return;
			current = value;
			if (onValueChanged != null) onValueChanged(value);
		}
	}
}
