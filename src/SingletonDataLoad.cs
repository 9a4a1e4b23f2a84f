/*
 * Keeps one persistent instance that stores, per character type, mode and level, whether that
 * character may be used. Awake builds the table using a loaded level-max asset, and
 * IsEnemyPlayable then scans it for any usable character.
 */
using UnityEngine;
using Konst;
using Funk;

public class SingletonDataLoad : SingletonMonoBehaviour<SingletonDataLoad>  {

	ePlayBaseDt soEPlayBaseDt;

	//プレイヤーが使用できるキャラクター。キャラクター/モード/レベル
	bool[,,] playableChar_f;
	//使用しないキャラクターは登場しない。７割ぐらいの確率で出てしまうので出ないように一応対応しておく。
	[HideInInspector]
	public	bool enemyPlayable_f;
public	bool	playableCharAll_f;

//安全対策用追加
public	bool	saveDeny_f;

	// Use this for initialization
	void Awake () {
		// A second copy destroys itself before allocating anything, so only the first instance
		// keeps the table.
		if (this != SingletonMonoBehaviour<SingletonDataLoad>.Instance)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		playableChar_f = new bool[(int)_K.enEnemyTypeNo.eet_MAX,(int)_K.enPlayerableCharMode.epm_MAX,(int)_K.enEnmLv.eel_MAX];
		soEPlayBaseDt = Resources.Load ("ePlayBaseDt") as ePlayBaseDt;
		// The table and the level-max asset must exist first, since each set reads the maximum
		// level.
		InitSetPlayableCharDtAll (playableCharAll_f);
		enemyPlayable_f = IsEnemyPlayable (true);
	}

	public	void	InitSetPlayableCharDtAll(bool setFlag = false){
		// Only type numbers 1 to 30 are written and others stay false. Types 19 and 20 are enabled
		// in Battle mode here regardless of setFlag, up to their maximum level, while Story mode
		// takes setFlag.
		for(int enmTy = 0; enmTy < (int)_K.enEnemyTypeNo.eet_MAX; enmTy++){
			//実装中・未実装キャラクター以外は処理番号を抜ける
			if(enmTy < 1 || enmTy > 30)continue;

			for(int lv = 0; lv < (int)_K.enEnmLv.eel_MAX; lv++){
				bool sltFlg = setFlag;
				SetPlayableCharDt((_K.enEnemyTypeNo)enmTy,_K.enPlayerableCharMode.epm_Story,(_K.enEnmLv)lv,sltFlg);
				if(enmTy == 19 || enmTy == 20){sltFlg = true;}

				SetPlayableCharDt((_K.enEnemyTypeNo)enmTy,_K.enPlayerableCharMode.epm_Battle,(_K.enEnmLv)lv,sltFlg);
			}
		}
	}

	public	void	SetPlayableCharDt(_K.enEnemyTypeNo enemyNo, _K.enPlayerableCharMode playableMode, _K.enEnmLv enemyType, bool use_f = true){
		//最大レベル以下のレベルのキャラ以外は不許可
		if(GetEnemyLvMax(enemyNo) < (int)enemyType){
			use_f = false;
		}
		playableChar_f[(int)enemyNo,(int)playableMode,(int)enemyType] = use_f;
	}

	public	bool	IsPlayableCharDt(_K.enEnemyTypeNo enemyNo, _K.enPlayerableCharMode playableMode, _K.enEnmLv enemyLv){
		return playableChar_f[(int)enemyNo,(int)playableMode,(int)enemyLv];
	}

	int GetEnemyLvMax(_K.enEnemyTypeNo enemyNo){
		return soEPlayBaseDt.useEnemyLvMax[(int)enemyNo];
	}

	//true → 出す　false → 出さない
	public	bool	IsEnemyPlayable(bool onSavalival_f = false){
		bool isPlayable = false;
		for(int enmTy = 0; enmTy < (int)_K.enEnemyTypeNo.eet_MAX; enmTy++){
			//実装中・未実装キャラクター以外は処理番号を抜ける
			if(enmTy < 1 || enmTy > 30)continue;
			for(int lv = 0; lv < (int)_K.enEnmLv.eel_MAX; lv++){
				// Types 19 and 20 are never counted; the first enabled entry found returns true,
				// and with onSavalival_f true only Story mode is checked.
				if(enmTy == 19 || enmTy == 20)break;
				if(onSavalival_f){
					if(IsPlayableCharDt((_K.enEnemyTypeNo)enmTy,_K.enPlayerableCharMode.epm_Story,(_K.enEnmLv)lv)){
						isPlayable = true;
						return isPlayable;
					}
				} else {
					if(IsPlayableCharDt((_K.enEnemyTypeNo)enmTy,_K.enPlayerableCharMode.epm_Story,(_K.enEnmLv)lv) ||
					   IsPlayableCharDt((_K.enEnemyTypeNo)enmTy,_K.enPlayerableCharMode.epm_Battle,(_K.enEnmLv)lv)
					){
						isPlayable = true;
						return isPlayable;
					}
				}
			}
		}
		return isPlayable;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
