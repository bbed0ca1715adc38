using System;
using System.Reflection;

using Example;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests {
	/// <summary>
	/// Builds the example's scene and drives it with the start's own typed lines.
	/// </summary>
	public class Play {
		public readonly SceneSelector selector = ExampleScene.Build();
		public readonly TypedLines lines = new TypedLines();

		public Play() {
			TypedLines.Frames(2);
		}

		public Player Player { get { return GameObject.Find("Player").GetComponent<Player>(); } }

		public City Town(string name) {
			return GameObject.Find(name).GetComponent<City>();
		}

		public static string Text(string name) {
			return GameObject.Find(name).GetComponent<TextMesh>().text;
		}

		public static string Sprite(string name) {
			return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
		}

		public static bool Shown(string name) {
			return GameObject.Find(name) != null;
		}

		public void SetCash(float cash) {
			typeof(Player).GetField("cash", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Player, cash);
		}

		/// <summary>
		/// Runs frames until the condition holds; fails after the given game seconds.
		/// </summary>
		public static void Until(Func<bool> condition, float seconds) {
			for (int frame = 0; !condition(); frame++) {
				Assert.True(frame * Engine.frameTime < seconds, "timed out");
				Engine.Frame();
			}
		}

		/// <summary>
		/// Goes to a screen the way the game does and waits out the fades.
		/// </summary>
		public void GoTo(SceneSelector.Scene scene, string root) {
			selector.GoToScreen(scene);
			Until(() => Shown(root + "(Clone)"), 5);
		}

		public static string[] Lines(Type type, string field) {
			return (string[])type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		}
	}
}
