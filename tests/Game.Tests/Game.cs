using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One run of the player, as from the console: a scene to start in, then commands, a ';' between two.
public sealed class Game {
	readonly StringWriter output = new StringWriter();

	public Game(string scene) {
		NoDestroy.once = false; // a new run of the program
		Console.SetOut(output);
		Player.Start(scene);
	}

	// What the game printed while it ran the commands; a script that threw fails the test.
	public string Run(string commands) {
		int from = output.GetStringBuilder().Length;
		foreach(string command in commands.Split(';')) Player.Command(command);
		string printed = output.ToString().Substring(from);
		Assert.DoesNotContain("error in ", printed);
		return printed;
	}

	public string Screen(string commands = "") {
		return Run(commands + ";screen");
	}

	public static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// At 104 frames the guide is still walking in, and at 106 the first step shows. Each Jump then
	/// moves on one of the three steps.
	/// </summary>
	public const string Tutorial = "wait 106;press Jump;wait;press Jump;wait;press Jump;wait 2";
}
