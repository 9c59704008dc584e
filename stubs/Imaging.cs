// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.Core.Imaging): lets the game run on this machine; it draws and plays nothing.
namespace Sce.PlayStation.Core.Imaging
{
	public enum FontAlias { System }

	public enum FontStyle { Regular, Bold }

	public class Font
	{
		public Font(FontAlias alias, int size, FontStyle style) { }
	}
}
