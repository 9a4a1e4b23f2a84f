using UnityEngine;

//SpriteClass：デュエル・対戦選択のカーソル（0:1P 1:2P 2:同キャラ 3:ボス・相手側）
public class SpriteSceneDuel : MonoBehaviour {
	public Sprite[] duelPlayerSelectCursor = new Sprite[4] {
		new Sprite( "duelCursor_1P" ), new Sprite( "duelCursor_2P" ), new Sprite( "duelCursor_Same" ), new Sprite( "duelCursor_Other" ) };
}
