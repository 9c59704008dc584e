// Stand-in for the PlayStation Mobile SDK (Sce.PlayStation.Core.Environment): lets the game run on this machine; it draws and plays nothing.
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.Core.Environment
{
	public static class SystemEvents
	{
		// Takes the pad's next state once the current one's frames are used up; ends the program at the end of input.
		public static void CheckEvents() { GamePad.Poll(); }
	}
}
