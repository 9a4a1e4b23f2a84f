/*
 * Provides animation lengths, held-item placement, colour palettes, fall recovery, release from a
 * grab and death handling for Base00Player. Animation data comes from an AnimeDt_Player component
 * unless charDebug_f is set; in that case GetItemPossAtDt picks an AnimeDt_Enemy component by
 * charDebugType. The character's own position is worked out in posNow and copied on with
 * SetPosDataNowToReal. Other characters' positions, states and held items are read and written
 * through refObj.personRefDt, indexed by personNo. Stage-specific branches test stgNo and
 * stgMng.stgAreaNo, and map chip heights become world heights as (chip height * 8 + lowestFloor) *
 * 5.
 */
using SpriteColorFX;
using UnityEngine;

public partial class Base00Player : MonoBehaviour {

	//プレイヤーの２タイプ
	private enum enPlayerType {pBilly, pJimmy};

	/// <summary>
	/// The Serializable attribute lets Unity save this type and show it in the inspector when it is
	/// a serialized field; globalPos below does not have the attribute.
	/// </summary>
	[System.Serializable]
	public class pos {
		public float x;
		public float y;
		public float z;
	}

	//プレイヤーの位置。一般オブジェクトに対してのみ有効
	public class globalPos {
		public float x;
		public float y;
		public float z;
	}

	//アニメーション用　０：パターン　１：カウント
	private enum enActPr {
		/// <summary>
		/// With two real entries, ead_MAX evaluates to 2, matching the two columns per row that
		/// animePr is built with below.
		/// </summary>
		eap_frm,
		eap_cnt,
		ead_MAX
	}

	//マップチップ情報
	public class mapChipProp {
		public int  height;//高さ値
		public bool beam_f;//梁
		public bool edge_f;//エッジ
		public bool ladder_f;//梯子
	}
	/// <summary>
	/// Terrain around the character: the current cell height, the heights of the eight cells around
	/// it, flags for the current cell, both ends of a ladder, and one edge flag and one beam flag
	/// per side.
	/// </summary>
	public class mapchip {
		public float center; //現在地の高さ
		public float east;   //この地区の東
		public float west;   //この地区の西
		public float south;  //この地区の南
		public float north;  //この地区の北
		public float NEast;  //この地区の北東
		public float NWest;  //この地区の北西
		public float SEast;  //この地区の南東
		public float SWest;  //この地区の南西
		public bool beam_f;     //梁の上か？
		public bool ladder_f;   //梯子か？
		public bool edge_f;     //エッジか？
		public float ladderHi;  //梯子の高い方の高さ
		public float ladderLow; //梯子の低い方の高さ
		public bool ladderLowBeam_f; //梯子の低い方は梁か？
		public float ladderLowZm_n;  //梯子の低い方は梁か？の場合、どっち向きから開始するかフラグ

		public bool eastEdge_f;
		public bool westEdge_f;
		public bool southEdge_f;
		public bool northEdge_f;

		public bool eastBeam_f;
		public bool westBeam_f;
		public bool southBeam_f;
		public bool northBeam_f;
	}

	//GetAnimeMax() = アニメーションさせる時に必要なデータ数を返す
	int GetAnimeMax(Konst._K.enActMv enActMv, Konst._K.enActDm enActDm, bool damage_f) {
		// Returns the frame count of the array for the current move or damage state. damage_f
		// picks the damage table, otherwise the move table is used. idle.Length is the starting
		// value, so a move state with no case below returns the idle length.
		int animMax = idle.Length;
		if (damage_f) {
			switch (enActDm) {
			// Each case returns the length of one frame array, so a new state needs both a case
			// here and its array filled in.
			case Konst._K.enActDm.ead_dam1_f: animMax = hitBackA.Length; break; //テイクバックダメージA
			case Konst._K.enActDm.ead_dam2_f: animMax = hitBackB.Length; break; //テイクバックダメージB
			case Konst._K.enActDm.ead_groggy: animMax = groggy.Length; break; //グロッギー
			case Konst._K.enActDm.ead_fly1_f: animMax = flyF.Length; break; //前に飛び
			case Konst._K.enActDm.ead_fly1_b: animMax = flyB.Length; break; //後ろに飛び
			case Konst._K.enActDm.ead_down:   animMax = down.Length; break; //ダウン
			case Konst._K.enActDm.ead_downB:  animMax = downB.Length; break; //後頭ダウン
			case Konst._K.enActDm.ead_awake:  animMax = awake.Length; break;     //起き上がり
			case Konst._K.enActDm.ead_grasp:  animMax = grasped.Length; break;   //つかまりダメージ
			case Konst._K.enActDm.ead_grpDmA: animMax = grpedDmA.Length; break;   //座屈脊柱
			case Konst._K.enActDm.ead_grpDmB: animMax = grpedDmB.Length; break;   //凶髄捻折
			case Konst._K.enActDm.ead_grpDmC: animMax = grpedDmC.Length; break;   //そのまま飛んで下に落ちる
			case Konst._K.enActDm.ead_grpDmD: animMax = grpedDmD.Length; break;   //ダウン
			case Konst._K.enActDm.ead_grpDmE: animMax = grpedDmE.Length; break;   //グロッギー
			case Konst._K.enActDm.ead_grpDmF: animMax = grpedDmF.Length; break;   //立ち上がり
			case Konst._K.enActDm.ead_grpUKick: animMax = grpedUKick.Length; break;  //下顎断砕
			case Konst._K.enActDm.ead_grpThrow: animMax = grpedThrow.Length; break;  //投撃られ
			case Konst._K.enActDm.ead_grpFlyA:  animMax = grpedFlyA.Length; break;   //極道テレポートで飛んで行く
			case Konst._K.enActDm.ead_grpFlyB:  animMax = grpedFlyB.Length; break;   //B側から飛んで行く
			// ead_graspPr here and eam_graspPr in the move table both use grpPr, so the two report
			// the same frame count.
			case Konst._K.enActDm.ead_graspPr:  animMax = grpPr.Length; break;     //つかみ持続

			case Konst._K.enActDm.ead_death: animMax = dead.Length; break;     //死亡
			// An unlisted damage state does more than fall back to idle.Length: it also replaces
			// animePr with a single row of 0 and 10, a side effect callers see after the call
			// returns.
			default:
				animePr = new int[,] {
					{ 00, 10},
				};
				animMax = idle.Length; //とりあえず待機モーションを適用
				break;
			} //ダメージモーションの判定を追加する場合はここに追加
		} else {
			switch (enActMv) {
			case Konst._K.enActMv.eam_normal: animMax = idle.Length; break;
			case Konst._K.enActMv.eam_walk: animMax = run.Length; break;
			case Konst._K.enActMv.eam_jump: animMax = jump.Length; break;
			case Konst._K.enActMv.eam_crouch: animMax = crouch.Length; break;
			case Konst._K.enActMv.eam_punchA: animMax = punchA.Length; break;
			case Konst._K.enActMv.eam_punchB: animMax = punchB.Length; break;
			case Konst._K.enActMv.eam_kick: animMax = kick.Length; break;
			case Konst._K.enActMv.eam_ryubi: animMax = ryubi.Length; break;
			case Konst._K.enActMv.eam_bakuma: animMax = bakuma.Length; break;
			case Konst._K.enActMv.eam_tensatu: animMax = tensatu.Length; break;
			case Konst._K.enActMv.eam_ladder: animMax = ladder.Length; break;
			case Konst._K.enActMv.eam_jkick: animMax = jkick.Length; break;
			case Konst._K.enActMv.eam_headbutt: animMax = headbutt.Length; break;
			case Konst._K.enActMv.eam_elbow: animMax = elbow.Length; break;
			case Konst._K.enActMv.eam_sobut: animMax = sobut.Length; break;
			case Konst._K.enActMv.eam_spinhead: animMax = spinhead.Length; break;
			case Konst._K.enActMv.eam_finA: animMax = finA.Length; break;
			case Konst._K.enActMv.eam_finB: animMax = finB.Length; break;
			case Konst._K.enActMv.eam_finSp1: animMax = finSp1.Length; break;
			case Konst._K.enActMv.eam_finSp2: animMax = finSp2.Length; break;
			case Konst._K.enActMv.eam_grasp: animMax = grasp.Length; break;
			case Konst._K.enActMv.eam_grpAtkA: animMax = grpAtkA.Length; break;
			case Konst._K.enActMv.eam_grpAtkB: animMax = grpAtkB.Length; break;
			case Konst._K.enActMv.eam_grpUKick: animMax = grpUKick.Length; break;
			case Konst._K.enActMv.eam_grpThrow: animMax = grpThrow.Length; break;
			case Konst._K.enActMv.eam_graspPr: animMax = grpPr.Length; break;
			case Konst._K.enActMv.eam_itmDefV: animMax = itmDefV.Length; break;
			case Konst._K.enActMv.eam_itmDefH: animMax = itmDefH.Length; break;
			case Konst._K.enActMv.eam_itmDefL: animMax = itmDefL.Length; break;
			case Konst._K.enActMv.eam_carryNormal: animMax = carryNormal.Length; break;
			case Konst._K.enActMv.eam_carryWalk: animMax = carryWalk.Length; break;
			} //アクションモーションの判定を追加する場合はここに追加
		}
		return animMax;
	}

	//=========
	// アイテムの位置取得
	//=========
	private void GetItemPossAtDt(
		int _itemTNo_I,//アイテムタイプ番号
		int _komaNo,//持たせるモーションのコマ番号

		ref int _spNo,
		ref float _addX, ref float _addY,
		ref int _rev,
		ref int _fr,
		ref int _rectX, ref int _rectY, ref int _rectWidth, ref int _rectHeight, ref int _rectDepth
	) {
		// Fills the ref outputs (sprite number, X and Y offsets, reversal, frame and a rectangle)
		// that place an item held on frame _komaNo. With charDebug_f set, the work goes to the
		// AnimeDt_Enemy component that matches charDebugType. GetComponentInChildren also searches
		// this GameObject, so that component may sit on the object itself. If no such component
		// exists, the call throws a NullReferenceException.
		if (charDebug_f) {
			switch (charDebugType) {
			//リンゴ
			case Konst._K.enEnemyTypeNo.eet_Wil:
				GetComponentInChildren<AnimeDt_Enemy01Wil>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//タルトランプ
			case Konst._K.enEnemyTypeNo.eet_Row:
				GetComponentInChildren<AnimeDt_Enemy02Row>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//アポ
			case Konst._K.enEnemyTypeNo.eet_Abo:
				GetComponentInChildren<AnimeDt_Enemy05Abo>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//リンダ
			case Konst._K.enEnemyTypeNo.eet_Lin:
				GetComponentInChildren<AnimeDt_Enemy03Ldn>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//リンダMAX
			case Konst._K.enEnemyTypeNo.eet_LinM:
				GetComponentInChildren<AnimeDt_Enemy04Ldm>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//ジェフ
			case Konst._K.enEnemyTypeNo.eet_Jef:
				GetComponentInChildren<AnimeDt_Enemy06Jff>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//ブルーノ
			case Konst._K.enEnemyTypeNo.eet_Bru:
				GetComponentInChildren<AnimeDt_Enemy07Brn>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//チキ
			case Konst._K.enEnemyTypeNo.eet_Chi:
				GetComponentInChildren<AnimeDt_Enemy08Chn>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//マーシャ
			case Konst._K.enEnemyTypeNo.eet_Mas:
				GetComponentInChildren<AnimeDt_Enemy09Msn>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//コーディ
			case Konst._K.enEnemyTypeNo.eet_Cod:
				GetComponentInChildren<AnimeDt_Enemy10Cdy>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//ジャック
			case Konst._K.enEnemyTypeNo.eet_Jak:
				GetComponentInChildren<AnimeDt_Enemy11Jak>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//キャシィ
			case Konst._K.enEnemyTypeNo.eet_Cas:
				GetComponentInChildren<AnimeDt_Enemy12Csy>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//ザンナ
			case Konst._K.enEnemyTypeNo.eet_Sha:
				GetComponentInChildren<AnimeDt_Enemy13Snn>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//アッシャ
			case Konst._K.enEnemyTypeNo.eet_Ash:
				GetComponentInChildren<AnimeDt_Enemy14Asd>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//ヤマザキ
			case Konst._K.enEnemyTypeNo.eet_Yam:
				GetComponentInChildren<AnimeDt_Enemy15Ymz>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//仙ちゃん
			case Konst._K.enEnemyTypeNo.eet_Soe:
				GetComponentInChildren<AnimeDt_Enemy16Sen>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//アヤメ
			case Konst._K.enEnemyTypeNo.eet_Ayu:
				GetComponentInChildren<AnimeDt_Enemy17Aym>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//コードン将軍
			case Konst._K.enEnemyTypeNo.eet_Kod:
				GetComponentInChildren<AnimeDt_Enemy18Kdn>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//E列車シーン
			case Konst._K.enEnemyTypeNo.eet_Ex01:
				GetComponentInChildren<AnimeDt_Enemy19Ex01>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//E列車破壊シーン
			case Konst._K.enEnemyTypeNo.eet_Ex02:
				GetComponentInChildren<AnimeDt_Enemy20Ex02>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//エンディング１
			case Konst._K.enEnemyTypeNo.eet_Ex03:
				GetComponentInChildren<AnimeDt_Enemy21Ex03>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//エンディング２
			case Konst._K.enEnemyTypeNo.eet_Ex04:
				GetComponentInChildren<AnimeDt_Enemy22Ex04>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//エンディング３
			case Konst._K.enEnemyTypeNo.eet_Ex05:
				GetComponentInChildren<AnimeDt_Enemy23Ex05>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//エンディング４
			case Konst._K.enEnemyTypeNo.eet_Ex06:
				GetComponentInChildren<AnimeDt_Enemy24Ex06>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//エンディング５
			case Konst._K.enEnemyTypeNo.eet_Ex07:
				GetComponentInChildren<AnimeDt_Enemy25Ex07>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//エンディング６
			case Konst._K.enEnemyTypeNo.eet_Ex08:
				GetComponentInChildren<AnimeDt_Enemy26Ex08>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//エンディング７
			case Konst._K.enEnemyTypeNo.eet_Ex09:
				GetComponentInChildren<AnimeDt_Enemy27Ex09>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//エンディング８
			case Konst._K.enEnemyTypeNo.eet_Ex10:
				GetComponentInChildren<AnimeDt_Enemy28Ex10>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//エンディング９
			case Konst._K.enEnemyTypeNo.eet_Ex11:
				GetComponentInChildren<AnimeDt_Enemy29Ex11>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;
			//エンディング１０
			case Konst._K.enEnemyTypeNo.eet_Ex12:
				GetComponentInChildren<AnimeDt_Enemy30Ex12>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
				break;

			// For a type with no case, the ref outputs keep whatever values the caller passed in.
			default:
				break;
			}
		} else {
			// Without the debug flag, the player animation component must be on this GameObject
			// itself, because GetComponent does not search child objects.
			GetComponent<AnimeDt_Player>().GetItemPossAtDt(_itemTNo_I, _komaNo, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
		}
	}

	//
	void SetColorPalDt() {
		// Picks a mask and up to three colour-ramp palettes for this character's
		// SpriteColorRampMask. A character is recoloured when it is 2P with same2PColor_f set, or
		// when its level is not eel_Lv00. Duel stages take the level from GetPlayerLvDuel, all
		// other stages from GetPlayerLv.
		bool setPal_f = false;

		//色チェンジ対象か？
		bool colorChangeTarget_f = false;
		// This recolours only the second player, and only when both players would otherwise share
		// one colour scheme.
		if (kDt.same2PColor_f && thisObj2P_f) {
			colorChangeTarget_f = true;
		}

		Konst._K.enEnmLv checkLv;
		//敵レベル
		if (stgNo == Konst._K.enStageSeq.ess_Duel) {
			checkLv = kDt.GetPlayerLvDuel(thisObj2P_f);
		} else {
			checkLv = kDt.GetPlayerLv(thisObj2P_f);
		}
		SpriteColorFX.SpriteColorRampPalettes[] tempRampPal = new SpriteColorFX.SpriteColorRampPalettes[3];
		
		//マスクママ用マスク
		int maskNo = 0;
		// Mask row 1 is used only for a recoloured character at level eel_Lv00; every other case
		// uses row 0. The mask is loaded from Resources by the path in useMaskDt and cast to
		// Texture2D.
		if (checkLv == Konst._K.enEnmLv.eel_Lv00 && colorChangeTarget_f) {
			maskNo = 1;
		}
		string maskNm = soEPlayBaseDt.useMaskDt[(int)charDebugType, maskNo];
		GetComponent<SpriteColorRampMask> ().textureMask = (Texture2D)Resources.Load(maskNm);
		
		//色違いに変えるか？
		if (colorChangeTarget_f || checkLv != Konst._K.enEnmLv.eel_Lv00) {
			int lvNo = (int)checkLv;
			if (colorChangeTarget_f) {
				// Recoloured palettes sit six slots after the ordinary level palettes; for
				// example, level index 2 becomes column 8.
				lvNo=lvNo+6;
			}

			int charNo=(int)charDebugType;
			// Every type from eet_Ex01 onward shares the eet_Ex01 row of the palette table, with
			// its offset from eet_Ex01 as the column. For example, eet_Ex01 + 3 reads column 3 of
			// that row. When the offset is above FALL_DEAD_MAX, the column becomes the integer
			// value of eet_Ex01.
			if ((int)charDebugType >= (int)Konst._K.enEnemyTypeNo.eet_Ex01) {
				lvNo = (int)charDebugType - (int)Konst._K.enEnemyTypeNo.eet_Ex01;
				charNo = (int)Konst._K.enEnemyTypeNo.eet_Ex01;
				if (lvNo > FALL_DEAD_MAX) {
					lvNo = charNo;
				}
			}

			// All three palette slots come from one [character, column] cell, so the table needs
			// three entries for each pair it can reach.
			tempRampPal[0] = soEPlayBaseDt.playerPalDt[charNo, lvNo, 0];
			tempRampPal[1] = soEPlayBaseDt.playerPalDt[charNo, lvNo, 1];
			tempRampPal[2] = soEPlayBaseDt.playerPalDt[charNo, lvNo, 2];
			
			setPal_f = true;//色をセットする
		}
		
		if (setPal_f) {
			GetComponent<SpriteColorRampMask>().palettes[0] = tempRampPal[0];
			GetComponent<SpriteColorRampMask>().palettes[1] = tempRampPal[1];
			GetComponent<SpriteColorRampMask>().palettes[2] = tempRampPal[2];
		} else {
			// When nothing is recoloured, the palettes are left alone and only the effect strength
			// is cleared.
			GetComponent<SpriteColorRampMask>().strength = 0;//色を白黒にする
		}
	}

	/// <summary>
	/// Turns on ladderForFall_f only in stage ess_06_2 area 1, stage ess_07_2 area 6 and all of
	/// stage ess_11_5. The flag is never cleared here, so it stays on until other code resets it.
	/// </summary>
	void SetForceRecoverPointOnLadder() {
		//リカバリーポイント用の変数セットタイミング（エリア移行完了の最後なので、Awakeでは正しくデータが読まれていない）
		switch (stgNo) {
		case Konst._K.enStageSeq.ess_06_2:
			if (stgMng.stgAreaNo == 1) {
				ladderForFall_f = true;
			}
			break;
		case Konst._K.enStageSeq.ess_07_2:
			if (stgMng.stgAreaNo == 6) {
				ladderForFall_f = true;
			}
			break;
		case Konst._K.enStageSeq.ess_11_5:
			ladderForFall_f = true;
			break;
		}
	}
	
	void SetRecoverFromSpLadder() {
		//落下した所に梯子があり、戻る場所が梯子で、その梯子にプレイヤーが戻す

		bool restet_f=false;
		// After a fall, puts the character back on a fixed ladder. Positions are hard-coded for
		// each stage and area, and the ladder's low and high ends are read from two map chips in
		// the same column. Only the two ladder stages set restet_f, so only they run the reset
		// block below.
		switch (stgNo) {
		case Konst._K.enStageSeq.ess_06_2:
			if (stgMng.stgAreaNo == 1) {
				posNow.x = 315 * 1;
				// Mathf.FloorToInt(440 * 8) is simply 3520, since the product is already a whole
				// number.
				posNow.y = Mathf.FloorToInt( 440 * 8) ;
				posNow.z = 320 * 1;
				// A ladder end height uses the usual map chip formula; for example, a chip height
				// of 2 with a lowestFloor of 0 gives (2 * 8 + 0) * 5 = 80.
				mapChip.ladderLow   = (       stgMng.GetMapChipHeight(8, 3) * 8 + stgMng.lowestFloor) * 5;
				mapChip.ladderLowBeam_f = true;//梁の上
				mapChip.ladderHi    = (       stgMng.GetMapChipHeight(8, 1) * 8 + stgMng.lowestFloor) * 5;
				posLadderX = 315 * 1;
				posLadderZ = 320 * 1;
				// startPosZm = 1 fixes the direction the climb starts from, together with
				// ladderLowBeam_f marking the low end as a beam.
				startPosZm = 1;
				restet_f = true;
			}
			break;
		case Konst._K.enStageSeq.ess_07_2:
			if (stgMng.stgAreaNo == 6) {
				posNow.x = 3840 * 1.5f;
				posNow.y = 8340;
				posNow.z = 320 * 1;
				mapChip.ladderLow   = (       stgMng.GetMapChipHeight(144, 2) * 8 + stgMng.lowestFloor) * 5;
				mapChip.ladderLowBeam_f = true;//梁の上
				mapChip.ladderHi    = (       stgMng.GetMapChipHeight(144, 1) * 8 + stgMng.lowestFloor) * 5;
				posLadderX = 3840 * 1.5f;
				posLadderZ = 320 * 1;
				startPosZm = 1;
				restet_f = true;
			}
			break;
		case Konst._K.enStageSeq.ess_11_5:
			// This stage only copies posGround into posNow. restet_f stays false, so no floor
			// update, recovery point or flag reset happens for it here.
			posNow.x = posGround.x;
			posNow.y = posGround.y;
			posNow.z = posGround.z;

			break;
		}

		if (restet_f) {
			// The floor data is refreshed before SetRecoverPointArr, which may change the position
			// and the scale through its ref parameters.
			GetFloorDt();
			float _newScale = 1;
			stgMng.SetRecoverPointArr(ref posNow.x, ref posNow.y, ref posNow.z, ref _newScale);
			
			//リセットデータをposReal.z設定前にセットするとjump中にtrunがずれる。理由不明
			SetPosDataNowToReal();
			
			posReal.z = posNow.z;

			// Clearing the vertical speed and the splash, fall and needle death flags stops the
			// previous death from firing again at the new spot. splash_f is also cleared in the
			// shared person data so other objects see the same state.
			jumpVy = 0;
			
			splash_f = false;
			fallDead_f = false;
			needleDeath_f = false;
			
			refObj.personRefDt[personNo].splash_f = false;
			
			// Only X takes the scale from SetRecoverPointArr; Y and Z stay at 5.
			scale = new Vector3( 5 * _newScale, 5 , 5);
		}
	}



	//アクション動作とダメージ動作でユーザーが対象か確認
	bool IsDmSuitableUser(
		Konst._K.enActDm checkDm,
		Konst._K.enActDm checkBilDm,
		Konst._K.enActDm checkEnmDm
	) {
		// Compares checkDm with checkBilDm when refObj.IsBilJim(personNo) is true for this
		// character, and with checkEnmDm otherwise. The result is true only when they are equal,
		// so one call can test a damage state whose value depends on the character kind.
		bool retData_f = false;

		Konst._K.enActDm setDm = checkEnmDm;
			if (refObj.IsBilJim(personNo)) {
			setDm = checkBilDm;
		}

		if (checkDm == setDm) {
			retData_f = true;
		}

		return retData_f;
	}

	//アウェイクからの無敵点滅
	bool IsAwakeMutekiAtkBlink() {
		// Blinks on every third frame counter value while the awake attack window is open. For
		// example, mtFr_c values of 30 and 33 give true, while 31 gives false.
		bool retData_f = false;
		if (IsAwakeMutekiAtk() && mtFr_c % 3 == 0) {
			retData_f = true;
		}
		return retData_f;
	}
	//アウェイクからの攻撃中か
	bool IsAwakeMutekiAtk() {
		// True only while three things hold: the current move matches atkFromAwakeState in the
		// shared person data, mtFr_c is at most 45, and no damage state is active. Taking damage
		// ends the window at once, whatever the counter shows.
		bool retData_f = false;
		if (refObj.personRefDt[personNo].atkFromAwakeState == stateActMv &&
			mtFr_c <= 45 && stateActDm == Konst._K.enActDm.ead_normal
		) {
			retData_f = true;
		}
		return retData_f;
	}


	//ステミナ回復するステージか？
	bool IsRecoverForStaminaZero() {
		// True only in stage ess_08_4 areas 1 and 2, and in stage ess_11_4 area 3; every other
		// stage and area returns false.
		bool retData_f = false;
		switch (stgNo) {
		case Konst._K.enStageSeq.ess_08_4:
			if (
				stgMng.stgAreaNo == 1 ||
				stgMng.stgAreaNo == 2
			) {
				retData_f = true;
			}
			break;
		case Konst._K.enStageSeq.ess_11_4:
			if (
				stgMng.stgAreaNo == 3
			) {
				retData_f = true;
			}
			break;
		}
		return retData_f;
	}
	

	//**********
	//掴んでたプレイヤーから離れる
	//**********
	void SetPosDtReleasedFromPredator(int predetorNo, float flipDir) {
		//掴みだされた時に１F処理
		if (stateActDmPast != stateActDm) {
			// Runs once, on the first frame the damage state changes, and only for the two
			// grab-fly states. A negative predator index skips everything.
			if (stateActDm == Konst._K.enActDm.ead_grpFlyA || stateActDm == Konst._K.enActDm.ead_grpFlyB) {
				if (predetorNo >= 0) {

					//今いるマップチップが端かどうか
					int tempZ1 = UnityEngine.Mathf.FloorToInt(ChangeDotScale(refObj.personRefDt[predetorNo].posZ) / TEQ_SPEEDX_SOBUT);
					// Map chip Z rows count the opposite way to world Z, hence the flip. For
					// example, with mapChipMax_Z of 20, a column index of 3 becomes row 16.
					tempZ1 = stgMng.mapChipMax_Z - 1 - tempZ1;

					//マップチップ番号座標
					int tempXc = UnityEngine.Mathf.FloorToInt(ChangeDotScale(posNow.x) / TEQ_SPEEDX_SOBUT);
					int tempZc = stgMng.mapChipMax_Z - 1 - UnityEngine.Mathf.FloorToInt(ChangeDotScale(posNow.z) / TEQ_SPEEDX_SOBUT);

					//床の高さ情報
					float tempHGnuri = stgMng.GetMapChipHeight(tempXc, tempZc) * 8 + stgMng.lowestFloor;
					// The floor height of the player's current cell uses the same formula as
					// ladder heights: (height * 8 + lowestFloor) * 5.
					tempHGnuri = tempHGnuri * 5;

					bool mapChipEdge_f = stgMng.GetMapChipProp (tempXc, tempZc, Konst._K.enMapChipProp.emp_edge);
					// Edge checks are made for two cells: the player's own cell and the predator's
					// cell.
					bool mapChipEdgeRec_f = stgMng.GetMapChipProp (UnityEngine.Mathf.FloorToInt(ChangeDotScale(refObj.personRefDt[predetorNo].posX) / TEQ_SPEEDX_SOBUT), tempZ1, Konst._K.enMapChipProp.emp_edge);

					//掴んでくる敵が、高さが高いか、掴んで来る敵がステートがフォールしてるかで追従を相手の位置から出来る様にする
					float posPredetorY=0;
					switch (refObj.personRefDt[predetorNo].personTypeNo) {
					case Konst._K.enPersonTypeNo.ept_1P:
					case Konst._K.enPersonTypeNo.ept_2P:
						posPredetorY = refObj.personRefDt[predetorNo].plyObj.floorHeight;
						break;
					case Konst._K.enPersonTypeNo.ept_Enm:
						posPredetorY = refObj.personRefDt[predetorNo].enmObj.floorHeight;
						break;
					}
					
					bool rescue_f = false;
					// rescue_f marks a player still above the floor while the predator is itself
					// in a damage state.
					if (posNow.y > tempHGnuri && (refObj.personRefDt[predetorNo].charDamage != Konst._K.enActDm.ead_normal)) {
						rescue_f = true;
					}

					// The player is moved to the predator only when below the floor height, when
					// rescue_f is set, or when either cell is an edge. Otherwise the position is
					// left as it is.
					if (
						posNow.y < tempHGnuri 	||
						rescue_f				||
						mapChipEdge_f			||
						mapChipEdgeRec_f
					) {
						//高さがエッジに関わってない場合は元の位置
						{
							//主人公座標を、掴みかかってきた敵の位置に参考で移動
							posNow.x = refObj.personRefDt[predetorNo].posX;
							posNow.z = refObj.personRefDt[predetorNo].posZ;

							//まだ落下し終わってないので、描画ピクセルの位置をXにリフト
							if (stateActMv == Konst._K.enActMv.eam_grpCnlFt || rescue_f) {
								// The drawn X is shifted back by the sprite's left-to-centre
								// offset, scaled by 5 and by facing. A rescue uses half of that
								// shift instead.
								posDisp.x = posNow.x - leftToCenter * 5 * flipDir;
								
								if (rescue_f) {
									posDisp.x = posNow.x - leftToCenter * 5 * 0.5f * flipDir;
								}
							}
							
							if (stateActMv == Konst._K.enActMv.eam_grpCnlFt || rescue_f) {
								// In these two cases the player also takes the predator's height
								// and drawn Y, read from the player or enemy object that matches
								// its person type.
								posNow.y = refObj.personRefDt[predetorNo].posY;
								switch (refObj.personRefDt[predetorNo].personTypeNo) {
								case Konst._K.enPersonTypeNo.ept_1P:
								case Konst._K.enPersonTypeNo.ept_2P:
									posDisp.y = refObj.personRefDt[predetorNo].plyObj.posDisp.y;
									break;
								case Konst._K.enPersonTypeNo.ept_Enm:
									posDisp.y = refObj.personRefDt[predetorNo].enmObj.posDisp.y;
									break;
								}
							}
						}
						
						SetPosDataNowToReal();

						// animMax is cleared before the new animation call fills it by ref, so no
						// length from the old state is left over.
						animMax = 0;
						
						// Types eet_Ex01, eet_Ex02, eet_non and eet_ply load animation from
						// AnimeDt_Player; all other types use this class's own NewAnime methods.
						// Move data is loaded when no damage state is active, damage data
						// otherwise.
						switch (charDebugType) {
						case Konst._K.enEnemyTypeNo.eet_Ex01:
						case Konst._K.enEnemyTypeNo.eet_Ex02:
						case Konst._K.enEnemyTypeNo.eet_non:
						case Konst._K.enEnemyTypeNo.eet_ply:
							if (stateActDm == Konst._K.enActDm.ead_normal) {
								GetComponent<AnimeDt_Player>().NewAnimeMvDt(stateActMv, ref animePr, ref animeLp, ref animMax);
							} else {
								GetComponent<AnimeDt_Player>().NewAnimeDmDt(stateActDm, ref animePr, ref animeLp, ref animMax);
							}
							break;
						default:
							if (stateActDm == Konst._K.enActDm.ead_normal) {
								NewAnimeMvDt(stateActMv, ref animePr, ref animeLp, ref animMax);
							} else {
								NewAnimeDmDt(stateActDm, ref animePr, ref animeLp, ref animMax);
							}
							break;
						}

						// leftToCenter is read again from the first row of the new animation data,
						// so the next shift uses the new state's offset.
						leftToCenter = animePr[0,1];
					}
				}
			}
		}
	}

	//**********
	//キャラクターを消す＝死亡
	//**********
	public void KillPlayer() {
		// A held item is dropped first. Its state is set to eis_Drop, its possessor is cleared to
		// -1 and it is placed at the player's position. The Y offset comes from SetThrowItemDt and
		// is scaled by 5, and the item faces the way the player's X scale points.
		if (refObj.personRefDt[personNo].possessingItemSNo >= 0) {
			float flipDir = 1;
			if (scale.x < 0) {
				flipDir = -1;
			}
			refObj.SetItemState(refObj.personRefDt[personNo].possessingItemSNo, Konst._K.enItemState.eis_Drop );
			refObj.SetPossessorStateDt(refObj.personRefDt[personNo].possessingItemSNo, -1, Konst._K.enActMv.eam_normal , 0);

			int addY = 0;
			int addX = 0;
			float rev = 0;
			Konst._K.enItemName itemTNo = refObj.itemRefDt[refObj.personRefDt[personNo].possessingItemSNo].itemTypeNo;
			// The same rev variable is passed for three ref parameters, so only the last value
			// written to it remains.
			refObj.SetThrowItemDt (false, refObj.personRefDt[personNo].charTypeNo, itemTNo, ref addY, ref addX, ref rev, ref rev, ref rev);

			refObj.SetReleasedItemPos(refObj.personRefDt[personNo].possessingItemSNo, 
				posNow.x, posNow.y + addY * 5, posNow.z, flipDir);

			// Setting the index to -1 marks the player as holding nothing, which stops the item
			// from being dropped a second time.
			refObj.personRefDt[personNo].possessingItemSNo = -1;
		}
		
		//オンラインで負けた時の階を記録
		if (kDt.GetGameMenu() == Konst._K.enGameMenu.egm_OnlineSurvival) {
			if (thisObj2P_f) {
				kDt.deadFloor2P = kDt.svNumDt.floorNo; //2P死んだ場所
			} else {
				kDt.deadFloor1P = kDt.svNumDt.floorNo; //1P死んだ場所
			}
		}
		
		//死体モーション
		stateActDm = Konst._K.enActDm.ead_death;
		// The death sprite is frame 9 of the dead array, looked up for this player type.
		GetComponent<SpriteRenderer>().sprite = spriteLoad.GetPlSpriteFromSpriteNo(dead[9], (int)playerType);
		if (sprtPlayerNo != null) {
			if (stateActDm == Konst._K.enActDm.ead_death) {
				// The player number sprite is hidden by shrinking its scale to zero, not by
				// disabling it.
				sprtPlayerNo.transform.localScale = Vector3.zero;
			}
		}
	}
}
