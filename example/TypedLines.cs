using System;
using System.Globalization;

using UnityEngine;

namespace Example {
	/// <summary>
	/// Plays the engine's part for the mouse: turns typed lines into mouse moves, mouse messages,
	/// button presses and frames.
	/// </summary>
	public class TypedLines {
		/// <summary>
		/// Frames run after the mouse moves onto an object; a town needs five to count as hovered.
		/// </summary>
		public const int HoverFrames = 5;

		private GameObject hovered;

		/// <summary>
		/// Runs one line and returns what it prints: the screen, after a note on an unknown line
		/// or name, which changes nothing.
		/// </summary>
		public string Run(string line) {
			line = line.Trim();
			float seconds;
			string note = "";
			if (line == "click") {
				Click();
			} else if (line.StartsWith("click ") || line.StartsWith("hover ")) {
				string name = line.Substring(6).Trim();
				bool found = line.StartsWith("click ") ? Click(name) : Hover(name);
				note = found ? "" : "No object named \"" + name + "\".\n";
			} else if (line.StartsWith("wait ") && float.TryParse(line.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				Wait(seconds);
			} else {
				note = "Unknown line \"" + line + "\": type click, click NAME, hover NAME or wait SECONDS.\n";
			}
			return note + string.Format(CultureInfo.InvariantCulture, "--- {0:0.0} s ---\n", Time.time) + Engine.Screen();
		}

		/// <summary>
		/// Moves the mouse onto the live object of that name and runs a few frames; false when
		/// there is none.
		/// </summary>
		public bool Hover(string name) {
			GameObject target = GameObject.Find(name);
			if (target == null) {
				return false;
			}
			if (target != hovered) {
				if (hovered) {
					hovered.SendMessage("OnMouseExit");
				}
				hovered = target;
				target.SendMessage("OnMouseEnter");
			}
			Engine.MoveMouse(target.transform.position);
			Frames(HoverFrames);
			return true;
		}

		public bool Click(string name) {
			if (!Hover(name)) {
				return false;
			}
			Click();
			return true;
		}

		/// <summary>
		/// Presses and releases the left button where the mouse is, on the object under it if
		/// it is still there.
		/// </summary>
		public void Click() {
			Engine.Press();
			if (hovered) {
				hovered.SendMessage("OnMouseDown");
			}
			Engine.Frame();
			Engine.Release();
			if (hovered) {
				hovered.SendMessage("OnMouseUpAsButton");
			}
			Engine.Frame();
		}

		public void Wait(float seconds) {
			Frames((int)Math.Ceiling(seconds / Engine.frameTime - 0.001));
		}

		public static void Frames(int count) {
			for (int i = 0; i < count; i++) {
				Engine.Frame();
			}
		}
	}
}
