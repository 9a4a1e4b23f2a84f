/*
 * Fades a GUITexture's alpha over one second each time a start method runs, advancing the fade in
 * Update.
 */
using UnityEngine;

public class Fade : MonoBehaviour {

	private bool _play;
	private bool _fadeIn;
	private float time;

	void Start () {
		_play = false;
		_fadeIn = false;
		time = 0f;
	}

	void Update () {
		if(_play){
			time += Time.deltaTime;
			if(_fadeIn){
				//フェードイン
				GetComponent<GUITexture>().color = new Color(1f,1f,1f,Mathf.Lerp(1f,0,time));
			}else{
				//フェードアウト
				GetComponent<GUITexture>().color = new Color(1f,1f,1f,Mathf.Lerp(0,1f,time));
			}
			// Lerp clamps time to 1, so the last alpha stays; calling a start method again
			// restarts from zero.
			if(time >= 1){
				_play = false;
			}
		}
	}

	public void startFadeIn(){
		_play = true;
		_fadeIn = true;
		time = 0;
	}
	public void startFadeOut(){
		_play = true;
		_fadeIn = false;
		time = 0;
	}
}
