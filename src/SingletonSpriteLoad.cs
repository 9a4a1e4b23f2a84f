/*
 * Keeps one persistent instance that loads sprite sheets once in Awake and serves single sprites
 * from them through index arithmetic. Each sheet is a flat array whose layout the getters assume:
 * fixed blocks per character type, brain type and player side, with named constants marking where
 * blank, back and result entries start.
 */
using UnityEngine;
using Konst;
using Funk;

public class SingletonSpriteLoad : SingletonMonoBehaviour<SingletonSpriteLoad>  {

	Sprite[]	sprtPlayers;
	Sprite[]	sprtSelChar;
	Sprite[]	sprtCharName;

	Sprite[]	sprtMenuFont;
	Sprite[]	sprtSceneS;
	Sprite[]	sprtSceneL;
	Sprite[]	sprtOnlineNewSprite;
Sprite[]	sprtGameExit;
	const int	SPRT_SEL_NO_FACE_BACK = 240;
	const int	SPRT_SEL_NO_FACE_BLANK = 242;
	const int	SPRT_SEL_NO_STAND_START = 243;
	const int	SPRT_SEL_NO_STAND_BLANK = 723;
	const int	SPRT_NAME_NO_BLANK = 216;
	const int	SPRT_NAME_NO_QUESTION = 00;
	const int	SPRT_RESULT_NO_START = 180;

	// Use this for initialization
	void Awake () {
		if (this != SingletonMonoBehaviour<SingletonSpriteLoad>.Instance)
		{
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);

		keepingDt kDt = Resources.Load ("keepingDt") as keepingDt;

		sprtPlayers = Resources.LoadAll<Sprite>("Char/players");
		sprtSelChar = Resources.LoadAll<Sprite>("Char/allChar");
		sprtCharName = Resources.LoadAll<Sprite>("Char/duelName");

		sprtMenuFont = Resources.LoadAll<Sprite>("Font");
		sprtSceneS = Resources.LoadAll<Sprite>("SceneLgSmall");
		sprtOnlineNewSprite = Resources.LoadAll<Sprite>("OnlineNewSprite");
sprtGameExit = Resources.LoadAll<Sprite>("GameExit");
	}

	public Sprite GetPlSpriteFromSpriteNo(int spriteNo, int playerType){
		if (playerType == 1) {
			// Player two's sprites sit in the second half, e.g. with 100 sprites, spriteNo 7 for
			// playerType 1 reads index 57; any other playerType reads the index as given.
			spriteNo += sprtPlayers.Length / 2;
		}
		return sprtPlayers [spriteNo];
	}

	public Sprite GetSpriteSelCharFace(_K.enEnemyTypeNo enemyType, _K.enEnmBrainType brType, bool same2P_f = false){
		int paterLine = 0;
		if (same2P_f) {
			paterLine = 1;
		}


		// Types 1 to 18 take 12 faces each, six brain types per row and a second row for same2P_f;
		// e.g. type 3 with brain 2 gives 24 + 2 = 26, or 32 with same2P_f.
		int startNum = ((int)enemyType-1) * 6 * 2;
		int diffNum = (int)brType + 6 * paterLine;

		//orochiとかムエタイとか
		if ((int)enemyType > 18) {
			// Higher types share blocks: types 19 to 24 count from 216 and types 25 and up from
			// 228, each with one face per type per row, e.g. type 26 gives 229.
			startNum = SPRT_NAME_NO_BLANK;
			diffNum = (int)enemyType - 19 + paterLine * 6;
			if ((int)enemyType >= 25) {
				startNum = 216 + 12;
				diffNum = (int)enemyType - 25 + paterLine * 6;
			}
		}

		return sprtSelChar[startNum + diffNum];
	}
	public Sprite GetSpriteSelCharFaceBack(bool char2P_f = false){
		int back2P = 0;
		if (char2P_f) {
			back2P = 1;
		}
		return sprtSelChar[SPRT_SEL_NO_FACE_BACK + back2P];
	}
	public Sprite GetSpriteSelCharFaceBlank(){
		return sprtSelChar[SPRT_SEL_NO_FACE_BLANK];
	}




	public Sprite GetSpriteSelCharStand(_K.enEnemyTypeNo enemyType, _K.enEnmBrainType brType, bool hit2P_f, bool same2P_f = false){
		int is2P = 0;
		if (hit2P_f) {
			is2P = 1;
		}

		int paterLine = 0;
		if (same2P_f) {
			paterLine = 1;
		}

		// Stands are doubled: 24 per type, two per brain type for the sides, plus 12 for the
		// same2P_f row, all after SPRT_SEL_NO_STAND_START; e.g. type 2, brain 1 with hit2P_f gives
		// 243 + 24 + 2 + 1 = 270.
		int startNum = ((int)enemyType-1) * 6 * 2 * 2;

		int diffNum = (int)brType * 2 + 6 * 2 * paterLine + is2P;

		//orochiとかムエタイとか
		if ((int)enemyType > 18) {
			startNum = 216 * 2;
			diffNum = ((int)enemyType - 19) * 2 + is2P + paterLine * 12;
			if ((int)enemyType >= 25) {
				startNum = 216 * 2 + 12 * 2;
				diffNum = ((int)enemyType - 25) * 2 + is2P + paterLine * 12;
			}
		}

		return sprtSelChar[SPRT_SEL_NO_STAND_START + startNum + diffNum];
	}
	public Sprite GetSpriteSelCharStandBlank(){
		return sprtSelChar[SPRT_SEL_NO_STAND_BLANK];
	}


	public Sprite GetNameSprite(_K.enEnemyTypeNo personTypeNo, _K.enLanguageMode usingLang){
		// Names take six entries per type and elm_lm1 picks the third, e.g. type 4 reads 18 or 20.
		Sprite spName = sprtCharName [((int)personTypeNo - 1) * 6];
		if (usingLang == _K.enLanguageMode.elm_lm1) {
			spName = sprtCharName [((int)personTypeNo - 1) * 6 + 2];
		}

		return spName;
	}

	public Sprite GetLgFontSmall(int arrSp){
		return sprtMenuFont[arrSp];
	}

	public Sprite GetNameSpriteBlank(){
		return sprtCharName [SPRT_NAME_NO_BLANK];
	}
	public Sprite GetNameSpriteQuestion(){
		return sprtCharName[SPRT_NAME_NO_QUESTION];
	}
	public Sprite GetResultSprite(_K.enDuelResult result, _K.enLanguageMode usingLang){
		int paterNum = SPRT_NAME_NO_BLANK;
		if(result != _K.enDuelResult.edr_non){
			// Results take seven entries each from SPRT_RESULT_NO_START, e.g. result value 2 reads
			// 180 + 7 + 1 = 188; edr_non reads the blank name entry.
			paterNum = ((int)result - 1) * 7 + 1 + SPRT_RESULT_NO_START;
		}
		Sprite spResult = sprtCharName [paterNum];	
		return spResult;
	}

	public Sprite GetSceneSprite(int useArr, _K.enLanguageMode usingLang){
		Sprite	spSceneSml;
		int langNum;
		if ((int)usingLang >= 3) {
			//ｙ座標のMax数字÷２で解決するが、
			langNum = sprtSceneS.Length/2;
			spSceneSml = sprtSceneS [useArr];
		} else {
			langNum = sprtSceneS.Length/2;
			// The sheet is split into halves, language value 1 reading the first and 2 the second,
			// e.g. 40 sprites with language 2 gives 20 + useArr; values 3 and up index directly.
			spSceneSml = sprtSceneS [langNum * ((int)usingLang -1) + useArr];
		}

		return	spSceneSml;
	}

public	Sprite	GetOnlineNewSprite(int useArr){
	return sprtOnlineNewSprite [useArr];
}

	public	Sprite	GetGameExitSprite(int useArr){
		return sprtGameExit [useArr];
	}
}
