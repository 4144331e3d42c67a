using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the example's scene "jail" afresh from lines of typed input, as the example does.</summary>
public abstract class SceneTest {
	// The scripts' exceptions, which the engine prints and plays on.
	protected readonly StringWriter errors = new StringWriter();
	protected SceneTest() { Console.SetError(errors); Host.Start(); }
	protected static void Play(params string[] lines) { foreach (string line in lines) Host.Run(line); }
	protected static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
	protected static bool Active(string name) { return Host.Find(name).activeSelf; }
}
