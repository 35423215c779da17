using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The views and controllers of "Scene", and the events that pass between them. The listeners
/// live here, so a reloaded scene starts with none.
/// </summary>
public class App : MonoBehaviour {
	public View view = new View ();
	public Controller controller = new Controller ();

	Dictionary<string, UnityAction> listeners = new Dictionary<string, UnityAction> ();

	public void AddEventListener(string eventName, UnityAction listener){
		UnityAction current;
		listeners.TryGetValue (eventName, out current);
		listeners [eventName] = current + listener;
	}

	public void TriggerEvent(string eventName){
		UnityAction listener;
		if (listeners.TryGetValue (eventName, out listener)) {
			listener ();
		}
	}

	[Serializable]
	public class View {
		public SceneView sceneView;
		public Table table;
		public MachineView machine;
	}

	[Serializable]
	public class Controller {
		public SceneController sceneController;
		public MachineController machineController;
	}
}
