using UnityEngine;

//SpriteClass：タイトルのプレイ人数選択の文字（ゲームモード毎）
public class SpriteSceneTitle : MonoBehaviour {
	public Sprite[] menuPlayersSelect = new Sprite[] {
		new Sprite( "menuPlayersSelect_1P" ), new Sprite( "menuPlayersSelect_2P" ), new Sprite( "menuPlayersSelect_2PHit" ) };
}
