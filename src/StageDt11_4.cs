using UnityEngine;

//ステージ11-4：周回数で道の絵を替える
public class StageDt11_4 : MonoBehaviour {
	public Sprite[] roadSprite = new Sprite[3] { new Sprite( "m11_4_road0" ), new Sprite( "m11_4_road1" ), new Sprite( "m11_4_road2" ) };

	public void SetRoadSprite ( int loopTimes ) {
		GetComponent<SpriteRenderer>().sprite = roadSprite[Mathf.Min( loopTimes, roadSprite.Length - 1 )];
	}
}
