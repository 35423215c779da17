using System;
using System.IO;
using Xunit;

// The engine stand-in is one per process, so the games are played one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the real game through host/ in a new save folder and plays it with typed commands.
public abstract class Play : IDisposable {
	readonly string saves = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
	readonly StringWriter output = new StringWriter();

	protected Play() {
		Console.SetOut(output);
		Host.start(saves);
	}

	protected static Data data => DataManager.instance.data;

	protected static T find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	// Runs the commands and returns what they printed.
	protected string run(params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (string command in commands) {
			Host.run(command);
		}
		return output.ToString();
	}

	// Quits and starts again with the same saves; returns what the start printed.
	protected string restart() {
		Host.run("quit");
		output.GetStringBuilder().Clear();
		Host.start(saves);
		return output.ToString();
	}

	public void Dispose() {
		Host.run("quit");
		AppStore.paid.Clear();
		Directory.Delete(saves, true);
	}
}
