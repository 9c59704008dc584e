// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.HighLevel.GameEngine2D): lets the game run on this machine; it draws and plays nothing.
// The scene graph keeps its nodes; the only thing rendered is each Label's text, to standard output.
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.HighLevel.GameEngine2D
{
	/// <summary>
	/// Node trees hold their children in plain lists, and the Scene passed to Director.RunWithScene
	/// becomes the tree that Render walks. Render counts frames and gathers the text of each
	/// visible Label, skipping whole hidden subtrees. It then compares that map with the previous
	/// frame's to choose what to print. Most other members only store their arguments or do
	/// nothing.
	/// </summary>
	public class Node
	{
		internal readonly List<Node> Children = new List<Node>();
		public bool Visible { get; set; } = true;

		public void AddChild(Node child) { Children.Add(child); }

		public void RemoveChild(Node child, bool doCleanup)
		{
			if (Children.Remove(child) && doCleanup)
				child.Cleanup();
		}

		public void Cleanup() { }
	}

	public class Camera
	{
		public void SetViewFromViewport() { }
	}

	public class Scene : Node
	{
		public Camera Camera { get; } = new Camera();
		public Vector2 Scale { get; set; }
	}

	public class TextureInfo
	{
		internal Vector2 TileSize;

		public TextureInfo(Texture2D texture, Vector2i tiles)
		{
			TileSize = new Vector2((float)texture.Width / tiles.X, (float)texture.Height / tiles.Y);
		}

		public void Dispose() { }
	}

	public class SpriteList : Node
	{
		public SpriteList(TextureInfo texture) { }
		public Vector4 Color { get; set; }
	}

	public struct Quad
	{
		public Vector2 S;
	}

	public class SpriteTile : Node
	{
		public Quad Quad;
		public TextureInfo TextureInfo { get; set; }
		public int TileIndex1D { get; set; }
		public Vector2 Position { get; set; }
		public Vector2 Pivot { get; set; }
		public Vector2 Scale { get; set; } = new Vector2(1, 1);
		public Vector2 Rotation { get; set; } = new Vector2(1, 0);
		public Vector4 Color { get; set; }
		public bool FlipU { get; set; }
		public float VertexZ { get; set; }

		public Vector2 CalcSizeInPixels() { return TextureInfo.TileSize; }
		public void CenterSprite() { }
	}

	public class FontMap
	{
		public FontMap(Font font, string charset, int size) { }
		public void Dispose() { }
	}

	public class Label : Node
	{
		public FontMap FontMap { get; set; }
		public string Text { get; set; } = "";
		public Vector2 Position { get; set; }
	}

	public class GL
	{
		public GraphicsContext Context { get; internal set; }
	}

	public class Director
	{
		public static Director Instance { get; private set; }
		public GL GL { get; } = new GL();
		Scene running;
		int frame;
		Dictionary<Label, string> shown = new Dictionary<Label, string>();

		public static void Initialize(uint sprites, uint particles, GraphicsContext context)
		{
			Instance = new Director();
			Instance.GL.Context = context;
		}

		public static void Terminate() { Instance = null; }

		public void RunWithScene(Scene scene, bool manualLoop) { running = scene; }

		public void Update() { }

		// Prints each label that came on screen or whose text changed since the frame before.
		public void Render()
		{
			frame++;
			Dictionary<Label, string> now = new Dictionary<Label, string>();
			Collect(running, now);
			foreach (KeyValuePair<Label, string> l in now) {
				string before;
				if (!shown.TryGetValue(l.Key, out before) || before != l.Value)
					Console.WriteLine("-- frame " + frame + "\n" + l.Value);
			}
			shown = now;
		}

		public void PostSwap() { }

		static void Collect(Node node, Dictionary<Label, string> labels)
		{
			if (node == null || !node.Visible)
				return;
			Label label = node as Label;
			if (label != null)
				labels[label] = label.Text;
			foreach (Node child in node.Children)
				Collect(child, labels);
		}
	}

	public static class Input2
	{
		public class Button
		{
			readonly GamePadButtons button;
			internal Button(GamePadButtons b) { button = b; }
			// true on the frame on which the button goes down
			public bool Press { get { return GamePad.Pressed(button); } }
		}

		public class Pad
		{
			public Button Select { get; } = new Button(GamePadButtons.Select);
		}

		public static Pad GamePad0 { get; } = new Pad();
	}
}
