// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.Core.Graphics): lets the game run on this machine; it draws and plays nothing.
using System.IO;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.Core.Graphics
{
	public class Screen
	{
		public int Width { get { return 960; } }
		public int Height { get { return 544; } }
	}

	public class GraphicsContext
	{
		public Screen Screen { get; } = new Screen();
		public void SetClearColor(Vector4 color) { }
		// A frame ends here.
		public void SwapBuffers() { GamePad.EndFrame(); }
	}

	public class Texture2D
	{
		internal int Width, Height;

		public Texture2D(string path, bool mipmap)
		{
			byte[] png = File.ReadAllBytes(AppFiles.Find(path));
			if (png.Length >= 24) {
				Width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
				Height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
			}
		}
	}
}
