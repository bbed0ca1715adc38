using System;

using UnityEngine;

namespace Example {
	/// <summary>
	/// The start: builds the scene, runs its first frames, then plays typed lines from stdin to
	/// its end, printing the screen after each.
	/// </summary>
	public static class Program {
		public static void Main() {
			ExampleScene.Build();
			TypedLines typedLines = new TypedLines();
			TypedLines.Frames(2);
			Console.Write(Engine.Screen());
			string line;
			while ((line = Console.ReadLine()) != null) {
				if (Console.IsInputRedirected) {
					Console.WriteLine("> " + line);
				}
				Console.Write(typedLines.Run(line));
			}
		}
	}
}
