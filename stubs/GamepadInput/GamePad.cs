// Stand-in for the "GamepadInput" plugin: the pad index that the game passes to its InputKey as the 1P/2P
// selector. No pads are connected here; the keyboard drives the game.
namespace GamepadInput
{
	public static class GamePad
	{
		public enum Index { Any, One, Two, Three, Four }
	}
}
