/*
 * Holds three sprites for the title menu's player-count text, starting null.
 */
using UnityEngine;

//SpriteClass：タイトルのプレイ人数選択の文字（ゲームモード毎）
public class SpriteSceneTitle : MonoBehaviour {
	public Sprite[] menuPlayersSelect = new Sprite[] {
		null /*menuPlayersSelect_1P*/, null /*menuPlayersSelect_2P*/, null /*menuPlayersSelect_2PHit*/ };
}
