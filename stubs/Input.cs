// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.Core.Input): lets the game run on this machine; it draws and plays nothing.
// The pad reads standard input, a line a state: a frame count, the buttons held, then lx= ly= rx= ry= stick values.
using System;
using System.Globalization;

namespace Sce.PlayStation.Core.Input
{
	[Flags]
	public enum GamePadButtons
	{
		Left = 1 << 0, Up = 1 << 1, Right = 1 << 2, Down = 1 << 3,
		Square = 1 << 4, Cross = 1 << 5, Circle = 1 << 6, Triangle = 1 << 7,
		L = 1 << 8, R = 1 << 9, Start = 1 << 10, Select = 1 << 11
	}

	public struct GamePadData
	{
		public GamePadButtons Buttons;
		public float AnalogLeftX, AnalogLeftY, AnalogRightX, AnalogRightY;
	}

	public static class GamePad
	{
		static GamePadData now, before;
		static int frames;

		public static GamePadData GetData(int index) { return now; }

		internal static bool Pressed(GamePadButtons b) { return (now.Buttons & b) != 0 && (before.Buttons & b) == 0; }

		internal static void Poll()
		{
			while (frames == 0) {
				string line = Console.In.ReadLine();
				if (line == null)
					System.Environment.Exit(0);
				string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				GamePadData d = new GamePadData();
				foreach (string w in words[1..]) {
					string[] kv = w.Split('=');
					if (kv.Length == 1) { d.Buttons |= Enum.Parse<GamePadButtons>(w); continue; }
					float v = float.Parse(kv[1], CultureInfo.InvariantCulture);
					switch (kv[0]) {
					case "lx": d.AnalogLeftX = v; break;
					case "ly": d.AnalogLeftY = v; break;
					case "rx": d.AnalogRightX = v; break;
					case "ry": d.AnalogRightY = v; break;
					default: throw new FormatException("unknown pad value: " + w);
					}
				}
				now = d;
				frames = int.Parse(words[0], CultureInfo.InvariantCulture);
			}
		}

		internal static void EndFrame()
		{
			before = now;
			if (frames > 0)
				frames--;
		}
	}
}
