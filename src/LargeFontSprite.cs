/*
 * Loads the large-text sprite set for one language and stage step, then hands out sprites from it
 * by index with a blank fallback. SetInitLargeFontSp must run before GetSceneScreenLarge, which
 * reads both arrays it fills.
 */
using UnityEngine;
using Konst;
using Funk;

public class LargeFontSprite : MonoBehaviour {

	Sprite[]	largeFontSp;
	Sprite[]	largeFontSpBlank;

	public	void	SetInitLargeFontSp(_K.enStageSeq stgSeq, _K.enLanguageMode useLang){
		string pathLargeFont = "SceneLgLarge/SceneLargeLng";
		largeFontSpBlank = Resources.LoadAll<Sprite>("SceneLgLarge/blank");
		switch (useLang) {
		case _K.enLanguageMode.elm_ll1:
			pathLargeFont = pathLargeFont + "1";
			break;
		case _K.enLanguageMode.elm_ll2:
			pathLargeFont = pathLargeFont + "2";
			break;
		case _K.enLanguageMode.elm_ll3:
			pathLargeFont = pathLargeFont + "3";
			break;
		default:
			// Languages other than the three handled use the blank set and skip the stage lookup.
			largeFontSp = largeFontSpBlank;
			return;
		}

		// Stage values not listed keep this folder; e.g. elm_ll2 with ess_03to04 loads
		// "SceneLgLarge/SceneLargeLng2/Sc03-04".
		string pathSceneDir = "/Sc00-01";
		switch(stgSeq){
		case _K.enStageSeq.ess_Prologue:
			pathSceneDir = "/Sc00-00";
			break;
		case _K.enStageSeq.ess_01to02:
			pathSceneDir = "/Sc01-02";
			break;
		case _K.enStageSeq.ess_02to03:
			pathSceneDir = "/Sc02-03";
			break;
		case _K.enStageSeq.ess_03to04:
			pathSceneDir = "/Sc03-04";
			break;
		case _K.enStageSeq.ess_04to05:
			pathSceneDir = "/Sc04-05";
			break;
		case _K.enStageSeq.ess_05to06:
			pathSceneDir = "/Sc05-06";
			break;
		case _K.enStageSeq.ess_06to07:
			pathSceneDir = "/Sc06-07";
			break;
		case _K.enStageSeq.ess_07to08:
			pathSceneDir = "/Sc07-09";
			break;
		case _K.enStageSeq.ess_08to09:
			pathSceneDir = "/Sc07-09";
			break;
		case _K.enStageSeq.ess_09to10:
			pathSceneDir = "/Sc09-10";
			break;
		case _K.enStageSeq.ess_10to11:
			pathSceneDir = "/Sc10-11";
			break;
		case _K.enStageSeq.ess_11to12:
			pathSceneDir = "/Sc11-12";
			break;
		case _K.enStageSeq.ess_Ending:
			pathSceneDir = "/Sc12-12";
			break;
		default:
			break;
		}

		largeFontSp = Resources.LoadAll<Sprite>(pathLargeFont + pathSceneDir);

	}

	public	Sprite	GetSceneScreenLarge(int arr){
		Sprite	useFont;
		// Negative or too-large indexes fall back to the first blank sprite, so the blank folder
		// needs at least one sprite.
		if (arr < 0) {
			useFont = largeFontSpBlank [0];
		} else if(arr < largeFontSp.Length) {
			useFont = largeFontSp [arr];
		} else {
			useFont = largeFontSpBlank [0];
		}
		return	useFont;
	}
}
