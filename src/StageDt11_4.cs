/*
 * Swaps the road sprite by loop count; counts past the last sprite keep the last one.
 */
using UnityEngine;

//ステージ11-4：周回数で道の絵を替える
public class StageDt11_4 : MonoBehaviour {
	public Sprite[] roadSprite = new Sprite[3]; //インスペクタで m11_4_road0, m11_4_road1, m11_4_road2 を設定

	public void SetRoadSprite ( int loopTimes ) {
		GetComponent<SpriteRenderer>().sprite = roadSprite[Mathf.Min( loopTimes, roadSprite.Length - 1 )];
	}
}
