// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.Core): lets the game run on this machine; it draws and plays nothing.
using System;
using System.IO;

namespace Sce.PlayStation.Core
{
	public struct Vector2
	{
		public float X, Y;
		public Vector2(float x, float y) { X = x; Y = y; }
		// the unit vector at the angle, in radians
		public static Vector2 Rotation(float angle) { return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)); }
	}

	public struct Vector4
	{
		public float X, Y, Z, W;
		public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
	}

	public struct Vector2i
	{
		public int X, Y;
		public Vector2i(int x, int y) { X = x; Y = y; }
	}

	public static class FMath
	{
		public const float Pi = (float)Math.PI;
		public static float Cos(float x) { return (float)Math.Cos(x); }
		public static float Sin(float x) { return (float)Math.Sin(x); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Radians(float degrees) { return degrees * Pi / 180; }
		public static float Abs(float x) { return Math.Abs(x); }
	}

	// The program's own files: /Application/ is the folder the program runs from, as on the device.
	internal static class AppFiles
	{
		internal static string Find(string path)
		{
			string file = path.StartsWith("/Application/") ? Path.Combine(AppContext.BaseDirectory, path.Substring(13)) : path;
			if (!File.Exists(file))
				throw new FileNotFoundException("no such file: " + path, path);
			return file;
		}
	}
}
