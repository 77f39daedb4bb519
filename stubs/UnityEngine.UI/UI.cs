// Stand-in for Unity's UI: Slider (value kept within its range), Text, and Button with onClick, which the
// host wires to the scripts' public methods as a scene does.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Slider : Behaviour
	{
		float current;
		public float minValue = 0, maxValue = 1;
		public bool interactable = true;

		public float value
		{
			get => current;
			set => current = Math.Clamp(value, minValue, maxValue);
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<UnityAction> listeners = new List<UnityAction>();
			public void AddListener(UnityAction call) => listeners.Add(call);
			/// <summary>Calls each listener; a listener's exception is logged, as the engine does.</summary>
			public void Invoke()
			{
				foreach (UnityAction call in listeners)
				{
					try { call(); }
					catch (Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message); }
				}
			}
		}
	}
}
