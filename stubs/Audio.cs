// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.Core.Audio): lets the game run on this machine; it draws and plays nothing.
namespace Sce.PlayStation.Core.Audio
{
	public class Bgm
	{
		public Bgm(string path) { AppFiles.Find(path); }
		public BgmPlayer CreatePlayer() { return new BgmPlayer(); }
		public void Dispose() { }
	}

	public class BgmPlayer
	{
		public float Volume { get; set; } = 1;
		public bool Loop { get; set; }
		public void Play() { }
		public void Pause() { }
		public void Resume() { }
		public void Stop() { }
		public void Dispose() { }
	}

	public class Sound
	{
		public Sound(string path) { AppFiles.Find(path); }
		public SoundPlayer CreatePlayer() { return new SoundPlayer(); }
	}

	public class SoundPlayer
	{
		public void Play() { }
	}
}
