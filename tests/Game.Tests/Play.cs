using System;
using System.IO;
using UnityEngine;
using Xunit;

// Every test plays one scene, built as the start builds it, with its own PlayerPrefs folder.
[CollectionDefinition ("scene", DisableParallelization = true)]
public class SceneCollection { }

public class Play : IDisposable
{
	/// <summary>
	/// a fresh folder per Play, unless one is passed in
	/// </summary>
	public readonly string folder = Path.Combine (Path.GetTempPath (), "bow-tests-" + Guid.NewGuid ().ToString ("N"));
	public Commands host;
	public Scene scene { get { return host.scene; } }
	public ALl_refernce all_ref { get { return host.scene.all_ref; } }
	readonly StringWriter output = new StringWriter ();
	/// <summary>
	/// the console as it was at construction, put back by Dispose
	/// </summary>
	readonly TextWriter console = Console.Out;

	public Play () { Start (); }

	// the start run again on a folder that a run has left (or that a test has filled)
	public Play (string folder) { this.folder = folder; Start (); }

	// the start: build the scene, run the first frame
	public void Start ()
	{
		// the output is captured before the build, so whatever the build and the first frame print
		// lands in it
		Console.SetOut (output);
		host = new Commands (Scene.Build (folder));
		host.Frame ();
	}

	// runs typed commands, returns what they printed
	public string Do (params string[] lines)
	{
		// cleared so Do returns only what these lines printed
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines)
			host.Do (line);
		return output.ToString ();
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		// a second Play on the same folder deletes it first, so the other Dispose finds it gone
		if (Directory.Exists (folder))
			Directory.Delete (folder, true);
	}
}
