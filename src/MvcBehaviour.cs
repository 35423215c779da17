using UnityEngine;

/// <summary>
/// Base of the views and controllers: App is looked up in the loaded scene on each use, so a
/// persistent behaviour reaches the new scene's App after a reload.
/// </summary>
public class MvcBehaviour : MonoBehaviour {
	public App App {
		get {
			return FindObjectOfType<App> ();
		}
	}
}
