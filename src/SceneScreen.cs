/*
 * Loads all sprites under Resources/SceneScreen at Awake and returns them by index.
 */
using UnityEngine;

//css_SceneScreen：カットシーン・タイトル画面の一枚絵（番号で取り出す）
public class SceneScreen : MonoBehaviour {
	public Sprite[] sceneScreen;

	void Awake () {
		sceneScreen = Resources.LoadAll<Sprite>( "SceneScreen" );
	}

	public Sprite GetSceneScreen ( int scNo ) {
		return sceneScreen[scNo];
	}
}
