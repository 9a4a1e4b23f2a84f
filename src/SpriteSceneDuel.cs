using UnityEngine;

//SpriteClass：デュエル・対戦選択のカーソル（0:1P 1:2P 2:同キャラ 3:ボス・相手側）
public class SpriteSceneDuel : MonoBehaviour {
	/// <summary>
	/// Null in code; assign in the Inspector in the order 1P, 2P, same, other.
	/// </summary>
	public Sprite[] duelPlayerSelectCursor = new Sprite[4] {
		null /*duelCursor_1P*/, null /*duelCursor_2P*/, null /*duelCursor_Same*/, null /*duelCursor_Other*/ };
}
