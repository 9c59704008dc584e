using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace bridaza.Tests
{
	// Drives the game as its Main does: Initialize, then CheckEvents, Update and Render each frame,
	// with the pad's input on standard input and the screen read from standard output.
	static class Game
	{
		public const string Save = "/Documents/save.dat";
		const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		static StringWriter screen;
		/// <summary>
		/// First-seen static values per type, put back by every Start.
		/// </summary>
		static readonly Dictionary<Type, Dictionary<FieldInfo, object>> first = new Dictionary<Type, Dictionary<FieldInfo, object>>();

		// A fresh start of the program with the given save (none when high is null).
		public static string Start(int? high = null, int progress = 0)
		{
			Fresh(typeof(AppMain));
			Fresh(typeof(GamePad));
			// Set after Fresh, which would put back the first Random; a fixed seed makes every run
			// repeat.
			Set("r", new Random(7));
			SaveAs(high, progress);
			screen = new StringWriter();
			Console.SetOut(screen);
			AppMain.Initialize();
			return Play("1");
		}

		// Writes the save the game reads at its start: its high score and story progress, or none when high is null.
		public static void SaveAs(int? high, int progress = 0)
		{
			Directory.CreateDirectory("/Documents");
			// File.Delete does nothing when no save exists. A save is eight bytes: high, then
			// progress, each a 4-byte int in machine byte order.
			if (high == null)
				File.Delete(Save);
			else
				File.WriteAllBytes(Save, BitConverter.GetBytes(high.Value).Concat(BitConverter.GetBytes(progress)).ToArray());
		}

		// Every static field as a new process has it: the values first seen, before any frame ran, with new arrays.
		static void Fresh(Type type)
		{
			if (!first.ContainsKey(type))
				first[type] = type.GetFields(Statics).ToDictionary(f => f, f => f.GetValue(null));
			// Arrays come back new and all zero, even where an initializer filled them, since the
			// first-seen array is the one the game changed.
			foreach (KeyValuePair<FieldInfo, object> f in first[type]) {
				Array a = f.Value as Array;
				f.Key.SetValue(null, a == null ? f.Value : Array.CreateInstance(a.GetType().GetElementType(), a.Length));
			}
		}

		// Plays the frames of the pad input (a line a state: frames, buttons, lx= ly= rx= ry=); returns what was printed.
		public static string Play(string input)
		{
			// Frames as the stub counts them: first words summed, "1 Circle\n30" being 31. More
			// would reach end of input, where the pad exits the process.
			int frames = input.Split('\n', StringSplitOptions.RemoveEmptyEntries).Sum(l => int.Parse(l.Split(' ')[0]));
			Console.SetIn(new StringReader(input));
			int from = screen.GetStringBuilder().Length;
			for (int i = 0; i < frames; i++) {
				SystemEvents.CheckEvents();
				AppMain.Update();
				AppMain.Render();
			}
			return screen.ToString().Substring(from);
		}

		// Plays frames with nothing held until done holds, within most frames.
		public static string Until(Func<bool> done, int most = 5000)
		{
			string shown = "";
			for (int i = 0; !done(); i++) {
				// Fails instead of hanging when done never holds.
				Assert.True(i < most, "waited too long: op " + Op + " scn " + Scn);
				shown += Play("1");
			}
			return shown;
		}

		// From the title: the prologue (Circle), the chapter 1 story (Triangle), then play (Circle).
		public static string ToChapter1() { return Play("1 Circle\n30\n1 Triangle\n40\n1 Circle\n5"); }

		// Fights the chapter's boss to its end, quicker than a player: the boss comes at once and
		// falls to the first shot (chapter 5's, a chain, link by link); the cat then moves out of the
		// way of the boss's last shots. Returns once the chapter is over.
		public static string Beat()
		{
			int play = Op;
			Set("cnt", 9000);
			string shown = Until(() => Scn == 3);
			if (play == 500)
				shown += Until(() => { Get<int[]>("enz")[Get<int>("bmv3")] = 0; return Scn != 3; });
			else
				Set("boz", 0f);
			// Which half of the 544-high screen the cat is in picks the stick's direction.
			shown += Play(Get<int>("y") < 272 ? "40 ly=-1" : "40 ly=1");
			return shown + Until(() => Op != play);
		}

		// Loses the last level: the cat falls and the game is over.
		public static string Lose()
		{
			Set("sp", -1);
			return Until(() => Scn == 12);
		}

		// Reads a result, then the story after it, going on with Circle each time.
		public static string Read()
		{
			return Until(() => Scn == 5) + Play("1 Circle\n1") + Until(() => Scn == 10) + Play("1 Circle\n1");
		}

		// Drops an item of the kind on the cat for it to pick up: 45 to 51 fruits, 55 a wing, 56 to 59 kittens.
		public static string Pick(int kind, string pad = "")
		{
			int x = Get<int>("x"), y = Get<int>("y");
			Get<int[]>("eni")[10] = kind;
			Get<int[]>("enz")[10] = -1;
			Get<float[]>("enx")[10] = x + y;
			Get<float[]>("eny")[10] = y;
			return Play("1 " + pad);
		}

		/// <summary>
		/// GetField gives null for an unknown name, so a renamed field fails here with
		/// NullReferenceException.
		/// </summary>
		public static T Get<T>(string name) { return (T)typeof(AppMain).GetField(name, Statics).GetValue(null); }
		public static void Set(string name, object value) { typeof(AppMain).GetField(name, Statics).SetValue(null, value); }
		public static int Op { get { return Get<int>("op"); } }
		public static int Scn { get { return Get<int>("scn"); } }

		public static int[] Saved()
		{
			byte[] b = File.ReadAllBytes(Save);
			return new[] { BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4) };
		}

		// Asserts that the texts were shown in this order.
		public static void Shown(string shown, params string[] texts)
		{
			int at = 0;
			foreach (string t in texts) {
				// Searches on past the last match, so texts must come in order, without overlap.
				int i = shown.IndexOf(t, at, StringComparison.Ordinal);
				Assert.True(i >= 0, "not shown after the texts before it: " + t);
				at = i + t.Length;
			}
		}
	}
}
