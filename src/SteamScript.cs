/*
 * Logs the local Steam user's persona name once at startup, only when SteamManager reports
 * initialization.
 */
using UnityEngine;

public class SteamScript : MonoBehaviour {

	protected Steamworks.Callback<Steamworks.GameOverlayActivated_t> m_GameOverlayActivated;


	void Start()
	{
		// ユーザが任意に設定した名称を出力する
		if (SteamManager.Initialized) {
			string t_name = Steamworks.SteamFriends.GetPersonaName();
			Debug.Log(t_name);
		}

	}
}
