// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.HighLevel.GameEngine2D.Base): lets the game run on this machine; it draws and plays nothing.
using Sce.PlayStation.Core;

namespace Sce.PlayStation.HighLevel.GameEngine2D.Base
{
	public static class Math
	{
		public const float Pi = FMath.Pi;
	}

	public static class Colors
	{
		public static readonly Vector4 Orange = new Vector4(1, 0.5f, 0, 1);
	}
}
