/*
 * Shows the title-scene language sprite matching the stored language setting, swapping it each
 * frame from an inspector-filled array indexed by that setting.
 */
using UnityEngine;
using Konst;
using Funk;

public class LargeFont : MonoBehaviour {

	public	Sprite[]	selectLanguage;
	keepingDt kDt;
	SpriteRenderer srTitleLargeFont;
	// Use this for initialization
	void Start () {
		if (Application.loadedLevelName == "Scene00-Title") {
			kDt = Resources.Load ("keepingDt") as keepingDt;
			srTitleLargeFont = GameObject.Find ("LanguageFont").GetComponent<SpriteRenderer>();
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Outside the title scene nothing was looked up, so updates do nothing.
		if (srTitleLargeFont == null || kDt == null) return;
		srTitleLargeFont.sprite = selectLanguage [(int)kDt.usingLang];
	}
}
