// Stand-in for the SteamManager script of Steamworks.NET (normally copied into the game's scripts): it
// reports the Steam client as initialised (the engine's player loop runs the client's callbacks).
using UnityEngine;

public class SteamManager : MonoBehaviour
{
	public static bool Initialized { get { return true; } }
}
