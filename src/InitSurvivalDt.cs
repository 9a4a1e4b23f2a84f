/*
 * Decides, in survival stages only, which of the 30 enemy types are used and at what level, and
 * then switches their scene objects on. In useEnemyLv, index i stands for enemy type i+1, and
 * ese_Max means the type is not used. Awake first marks candidates by appear-limit type and floor,
 * then forces on the current cube's three boss characters. It then calls the floor's SetFloor
 * method, which passes the boss slots and levels to SetDrawRandom, and that method randomly cuts
 * the other candidates down to the chosen person count. Last, every type not left at ese_Max has
 * its object activated.
 */
using UnityEngine;

//
// シバルブDtの出現数と出現レベルの変更
// [Awake中は他のオブジェクトのStartからシバルブ参照するものが存在するためなるべく早めに起動させる↓]
// [script execution order ⇒ 本スクリプト↑]
//
public class InitSurvivalDt : MonoBehaviour {
	StageMng		stgMng;
	keepingDt		kDt;
	SurvivalDt		svDt;
	ePlayBaseDt		soEPlayBaseDt;

	public Konst._K.enSurvivalEnemyLv[] useEnemyLv;	// 使用敵Lv
	/// <summary>
	/// This keeps the seed from the previous draw, so a draw that reads the same seed again makes
	/// one extra, discarded call first.
	/// </summary>
	int	beforeSeed;     // 1週目・2週目のシード補正

	void Awake ()
	{
		stgMng = GameObject.Find( "Stage" ).GetComponent<StageMng>();
		kDt = Resources.Load( "keepingDt" ) as keepingDt;
		svDt = Resources.Load( "SurvivalDt" ) as SurvivalDt;
		soEPlayBaseDt = Resources.Load( "ePlayBaseDt" ) as ePlayBaseDt;

		// The array is made even outside survival stages; there it keeps its default values and
		// nothing is activated.
		useEnemyLv = new Konst._K.enSurvivalEnemyLv[30];

		if( stgMng.GetStageSeqNo( Application.loadedLevelName ) == Konst._K.enStageSeq.ess_Survival )
		{
			for( int i=0; i<30; i++ )	{ useEnemyLv[i] = Konst._K.enSurvivalEnemyLv.ese_Max; }
			// 出現条件によって出てくるものを選別
			for( int i=0; i<30; i++ )
			{
				// TypeA is always a candidate. B, C and D are candidates only if IsAvailableEnemy
				// finds them in an earlier cube, and D is also dropped on the first floor. F is
				// dropped before floor index 4, and any other type stays at ese_Max here.
				switch( svDt.svEnemyAppearLimitType[i] )
				{
					case Konst._K.enSurvivalAppearType.esa_TypeA:
						useEnemyLv[i] = Konst._K.enSurvivalEnemyLv.ese_Lv0;
						break;
					case Konst._K.enSurvivalAppearType.esa_TypeB:
					case Konst._K.enSurvivalAppearType.esa_TypeC:
					case Konst._K.enSurvivalAppearType.esa_TypeD:
						if( IsAvailableEnemy( (i+1) ) )		{ useEnemyLv[i] = Konst._K.enSurvivalEnemyLv.ese_Lv0; }
						if ( svDt.svEnemyAppearLimitType[i] == Konst._K.enSurvivalAppearType.esa_TypeD)
						{
							if (kDt.svNumDt.floorDivNo == 0)
							{
								useEnemyLv[i] = Konst._K.enSurvivalEnemyLv.ese_Max;
							}
						}
						break;

					case Konst._K.enSurvivalAppearType.esa_TypeF:
						if( kDt.svNumDt.floorDivNo < 4 )		{ useEnemyLv[i] = Konst._K.enSurvivalEnemyLv.ese_Max; } // 5Fで初出なので
						break;

				}
			}

			//現在選択中のcubeNo取得
			int nowCube	= kDt.svNumDt.stageDivNo;
			// The boss trio comes from row 0 of the last-stage table unless the cube index is
			// below normalStageMaxNo % 8, in which case row nowCube of the normal table is used.
			Konst._K.enEnemyTypeNo[] bossChar = { svDt.svEnemyBossLastSeq[0,0],svDt.svEnemyBossLastSeq[0,1],svDt.svEnemyBossLastSeq[0,2] };
			if( nowCube < kDt.SV_CONST.normalStageMaxNo % 8 )	{
				bossChar = new Konst._K.enEnemyTypeNo[]{ svDt.svEnemyBossNormalSeq[nowCube,0],svDt.svEnemyBossNormalSeq[nowCube,1],svDt.svEnemyBossNormalSeq[nowCube,2] };
			}

			for( int i=0; i<3; i++ )
			{
				Konst._K.enEnemyTypeNo	bossNo = bossChar[i];
				int						bossNo_i = (int)bossChar[i] -1;
				// Each boss with a type number of 1 or more is forced on, then switched off again
				// where its limit type bars it: D on floor 0, E below floor 2, F below floor 4.
				// When that happens its bossChar entry is also cleared, so the floor method later
				// gets the cleared entry and not that boss.
				if( (int)bossNo >= 1 )
				{
					useEnemyLv[bossNo_i] = Konst._K.enSurvivalEnemyLv.ese_Lv0;
					if(( svDt.svEnemyAppearLimitType[(int)bossNo-1] == Konst._K.enSurvivalAppearType.esa_TypeD))
					{
						if( kDt.svNumDt.floorDivNo == 0 )
						{
							useEnemyLv[bossNo_i] = Konst._K.enSurvivalEnemyLv.ese_Max;	// 1Fでは出ないゾーン
							bossChar[i] = Konst._K.enEnemyTypeNo.eet_non;	// 関数で外すので先に外す
						}
					}
					if(( svDt.svEnemyAppearLimitType[(int)bossNo-1] == Konst._K.enSurvivalAppearType.esa_TypeE)) {
						if( kDt.svNumDt.floorDivNo < 2 ) {
							useEnemyLv[bossNo_i] = Konst._K.enSurvivalEnemyLv.ese_Max;
							bossChar[i] = Konst._K.enEnemyTypeNo.eet_non;
						}
					}
					else if( svDt.svEnemyAppearLimitType[(int)bossNo-1] == Konst._K.enSurvivalAppearType.esa_TypeF ) {
						if( kDt.svNumDt.floorDivNo < 4 )
						{
							useEnemyLv[bossNo_i] = Konst._K.enSurvivalEnemyLv.ese_Max;  // 初期5Fなので
							bossChar[i] = Konst._K.enEnemyTypeNo.eet_non;	// 関数で外すので先に外す
						}
					}
				}
			}

			// The count includes the bosses still on; SetDrawRandom subtracts the boss slots it is
			// given.
			int enmAvailableTotalNo = 0;
			for( int i=0; i<30; i++ ) { if( useEnemyLv[i] != Konst._K.enSurvivalEnemyLv.ese_Max )	{ enmAvailableTotalNo++; } }

			int personNow = kDt.svNumDt.personNo;	// 選択人数確認
			// Only floor indexes 0 to 4 thin the list; any other value leaves every candidate in
			// use.
			switch( kDt.svNumDt.floorDivNo )
			{
				case 0 :	// 1Fの選別
					Set1stFloor ( personNow, enmAvailableTotalNo, bossChar, ref useEnemyLv );
					break;

				case 1 :	// 2Fの選別
					Set2ndFloor ( personNow, enmAvailableTotalNo, bossChar, ref useEnemyLv );
					break;

				case 2 :	// 3Fの選別
					Set3rdFloor ( personNow, enmAvailableTotalNo, bossChar, ref useEnemyLv );
					break;

				case 3 :	// 4Fの選別
					Set4thFloor ( personNow, enmAvailableTotalNo, bossChar, ref useEnemyLv );
					break;

				case 4 :	// 5Fの選別
					Set5thFloor ( personNow, enmAvailableTotalNo, bossChar, ref useEnemyLv );
					break;
			}
			
			// 使用する敵のオブジェクトをONする
			for( int i=0; i<30; i++) {
				SetClearUnuseEnemyObjectForSurvival((Konst._K.enEnemyTypeNo)(i+1), useEnemyLv[i]);
			}
		}
	}

	// 現在区画までにいたか
	bool IsAvailableEnemy( int enemyType_i ) {
		bool		f_available	= false;
		Konst._K.enEnemyTypeNo enemyType = (Konst._K.enEnemyTypeNo)enemyType_i;
		int			nowStageArea	= kDt.svNumDt.stageDivNo;
		// From cube index 7 on, every type counts as available. Before that, the type must be in
		// column 0 or 1 of a normal boss row before the current cube, so cube 2 checks rows 0 and
		// 1.
		if( nowStageArea >= 7 )		{ f_available = true;		}		// 8（最後）のキューブで全キャラ出せる
		else {
			for( int i=0; i<nowStageArea; i++ ) {
				if(( svDt.svEnemyBossNormalSeq[i,0] == enemyType )
				|| ( svDt.svEnemyBossNormalSeq[i,1] == enemyType ))
				{
					f_available = true;		// それまでの区画で出現した
					break;
				}
			}
		}
		return f_available;
	}

	//--------------------------------------------------------------------
	void Set1stFloor( int totalNo, int enmAvailableNo, Konst._K.enEnemyTypeNo[] bossChar, ref Konst._K.enSurvivalEnemyLv[] useLv ) {
		// The first floor passes no boss slots, so every candidate goes into the draw and none is
		// forced on.
		SetDrawRandom( totalNo, enmAvailableNo , ref useLv , -1,Konst._K.enSurvivalEnemyLv.ese_Lv0 , -1,Konst._K.enSurvivalEnemyLv.ese_Lv0  , -1,Konst._K.enSurvivalEnemyLv.ese_Lv0 );
	}
	void Set2ndFloor( int totalNo, int enmAvailableNo, Konst._K.enEnemyTypeNo[] bossChar, ref Konst._K.enSurvivalEnemyLv[] useLv ) {
		SetDrawRandom( totalNo, enmAvailableNo , ref useLv ,(int)bossChar[0]-1,Konst._K.enSurvivalEnemyLv.ese_Lv0 , -1,Konst._K.enSurvivalEnemyLv.ese_Lv0  , -1,Konst._K.enSurvivalEnemyLv.ese_Lv0 );
	}
	void Set3rdFloor( int totalNo, int enmAvailableNo, Konst._K.enEnemyTypeNo[] bossChar, ref Konst._K.enSurvivalEnemyLv[] useLv ) {
		SetDrawRandom( totalNo, enmAvailableNo , ref useLv ,(int)bossChar[1]-1,Konst._K.enSurvivalEnemyLv.ese_Lv1 , -1,Konst._K.enSurvivalEnemyLv.ese_Lv0 , -1,Konst._K.enSurvivalEnemyLv.ese_Lv0  );
	}

	void	Set4thFloor( int totalNo, int enmAvailableNo, Konst._K.enEnemyTypeNo[] bossChar, ref Konst._K.enSurvivalEnemyLv[] useLv ) {
		SetDrawRandom( totalNo, enmAvailableNo , ref useLv ,(int)bossChar[2]-1,Konst._K.enSurvivalEnemyLv.ese_Lv2 , -1,Konst._K.enSurvivalEnemyLv.ese_Lv0  , -1,Konst._K.enSurvivalEnemyLv.ese_Lv0  );
	}
	void	Set5thFloor( int totalNo, int enmAvailableNo, Konst._K.enEnemyTypeNo[] bossChar, ref Konst._K.enSurvivalEnemyLv[] useLv ) {
		// With fewer than 3 people, only two bosses are forced in, and the third slot goes back
		// into the random draw.
		if( totalNo < 3 ) {     // 選択人数が足りない場合は一部入れ替え
			SetDrawRandom( totalNo, enmAvailableNo , ref useLv ,(int)bossChar[0]-1,Konst._K.enSurvivalEnemyLv.ese_Lv2 , (int)bossChar[1]-1,Konst._K.enSurvivalEnemyLv.ese_Lv1 , -1,Konst._K.enSurvivalEnemyLv.ese_Lv0  );
		}
		else {
			SetDrawRandom( totalNo, enmAvailableNo , ref useLv ,(int)bossChar[0]-1,Konst._K.enSurvivalEnemyLv.ese_Lv2 , (int)bossChar[1]-1,Konst._K.enSurvivalEnemyLv.ese_Lv1 , (int)bossChar[2]-1,Konst._K.enSurvivalEnemyLv.ese_Lv1  );
		}
	}
	// ランダムにレベルを決定
	void	SetDrawRandom(
		int totalNo, 
		int enmAvailableNo, 
		ref Konst._K.enSurvivalEnemyLv[] useLv, 
		int avoidNoA, 
		Konst._K.enSurvivalEnemyLv bossALv,
		int avoidNoB,
		Konst._K.enSurvivalEnemyLv bossBLv,
		int avoidNoC,
		Konst._K.enSurvivalEnemyLv bossCLv
	) {
		// ・最初に3体分除外キャラがあるかどうかを確認し、その分の抽選数を削る
		// ＜除外配列作成＞
		int[]	exceptNo = new int[3]{ 0, 0, 0 };	// 初期値
		if( avoidNoA > -1 )	{ exceptNo[0] = 1; }
		if( avoidNoB > -1 )	{ exceptNo[1] = 1; }
		if( avoidNoC > -1 )	{ exceptNo[2] = 1; }
		int exceptTotal		= exceptNo[0] + exceptNo[1] + exceptNo[2];
		// The number of non-boss candidates that can be drawn. For example, 6 candidates with 1
		// boss slot leave 5.
		int	drawAvailableNo	= enmAvailableNo - exceptTotal;	// 抽選数

		// With no non-boss candidates left, the draw is skipped and only the boss levels below are
		// written.
		if( drawAvailableNo > 0 ) {
			// ・設定したキャラ数から、引いたら０より大きいのでまず抽選
			// ＜人数分の仮選別＞
			bool[] checkAvailable = new bool[ drawAvailableNo ];
			int		choose,chooseSeed2;
			// Picks to make are the person count minus the boss slots. With totalNo 3 and one
			// boss, two candidates are marked. Because the break check comes after a mark, at
			// least one is marked even when this starts at 0 or below.
			int		drawLimitNo		= totalNo - exceptTotal; // ダイスの最大数
			
			// ダイスの数
			for( int i=0; i<drawAvailableNo; i++ ) {
				choose = UnityEngine.Random.Range( 0, drawAvailableNo );
				chooseSeed2 = SingletonMonoBehaviour<RandomSeedManager>.Instance.GetSeed();

				if( beforeSeed == chooseSeed2 ){
					SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValueSurvival(0, drawAvailableNo);
				}
				else{
					beforeSeed = chooseSeed2;
				}
				choose = SingletonMonoBehaviour<RandomSeedManager>.Instance.getIntValueSurvival(0, drawAvailableNo);


				// On a repeat pick, the search moves forward and wraps around to the first
				// unmarked slot. With 4 slots and slot 3 taken, it tries slot 0 next.
				if( checkAvailable[choose] )	{ 
					for( int j=0; j<enmAvailableNo; j++ ) {       // ２回目以降でダブった時の補正
						// 選ばれた後ろのキャラを出す
						int chooseCopy = choose+1+j;
						if( chooseCopy >= drawAvailableNo )
						{
							
							chooseCopy -= drawAvailableNo;
						}
						// そこが出る予定で無ければ出現させる
						if( !checkAvailable[chooseCopy] ) {
							UnityEngine.Debug.Log("SEEDTRUE = "+chooseSeed2+"CHECK_NO = "+chooseCopy );
							checkAvailable[chooseCopy] = true;
							break;
						}
					}
				}
				else{ 
					UnityEngine.Debug.Log("SEEDELSE = "+chooseSeed2+"CHECK_NO = "+choose );
					checkAvailable[choose] = true;
				}
				drawLimitNo--;
				if( drawLimitNo <= 0 )		{ break; }		// 選別終了
			}
			// ・今出るものを設定する
			drawLimitNo = totalNo - exceptTotal; // ダイスの最大数
			int availableNo = 0;
			// Non-boss candidates are matched in type order to checkAvailable indexes, and each
			// unmarked one is set to ese_Max. The scan stops once drawAvailableNo candidates have
			// been matched.
			for( int i=0; i<30; i++ )
			{
				// 出現候補　かつ　ボスでない
				if( (useLv[i] != Konst._K.enSurvivalEnemyLv.ese_Max)
				&& ( avoidNoA != i )
				&& ( avoidNoB != i )
				&& ( avoidNoC != i ) )
				{
					if( !checkAvailable[availableNo] )	{ useLv[i] = Konst._K.enSurvivalEnemyLv.ese_Max; }
					availableNo++;
				}
				else
				{
				}
				if( availableNo >=drawAvailableNo )       { break; }           // 照合終了
			}
		}
		// ボスを出す
		if( avoidNoA >= 0 )		{ useLv[avoidNoA] = bossALv; }
		if( avoidNoB >= 0 )		{ useLv[avoidNoB] = bossBLv; }
		if( avoidNoC >= 0 )		{ useLv[avoidNoC] = bossCLv; }
	}

	// 使用する敵のオブジェクトをONする
	private void SetClearUnuseEnemyObjectForSurvival(Konst._K.enEnemyTypeNo enemyTypeNo, Konst._K.enSurvivalEnemyLv svEnmLv) {
		// Only types left at a level are activated. The enemy object is found by its name under
		// Char/EnemyPrefabs, and its named child is switched on too when it exists.
		if (svEnmLv != Konst._K.enSurvivalEnemyLv.ese_Max) {
			int enmType_i = (int)enemyTypeNo - 1;
			GameObject	enmObj = GameObject.Find("Char/EnemyPrefabs/" + soEPlayBaseDt.enemyObjName[enmType_i]);
			enmObj.SetActive( true );
			
			if( enmObj.transform.Find(soEPlayBaseDt.enemyObjChildName[enmType_i]) != null ) {
				enmObj.transform.Find(soEPlayBaseDt.enemyObjChildName[enmType_i]).gameObject.SetActive( true );
			}
		}
	}
}
