using System.Collections.Generic;

public enum EVENT {
	CLICKED
}

/// <summary>
/// The names under which App carries each event.
/// </summary>
public class EventsList {
	public static EventsList instance = new EventsList ();

	public Dictionary<EVENT, string> dic = new Dictionary<EVENT, string> {
		{ EVENT.CLICKED, "clicked" }
	};
}
