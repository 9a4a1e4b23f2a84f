/*
 * Gathers the program's fixed values in one static class of public nested enums and const fields,
 * with no methods and no mutable state. Most enums take implicit values counting up from zero in
 * declaration order, and many end with a MAX or Max member equal to the number of members before
 * it, which fits them for sizing arrays and indexing data tables. A few enums hold explicit
 * numbers instead, such as pixel positions, font numbers and scene numbers, so a name can stand
 * for that number after a cast to int. The const fields hold timing, speed, size and screen
 * values, and some are computed from other constants here, so changing a source constant also
 * moves the values built on it.
 */
using UnityEngine;

#pragma warning disable 0172

namespace Konst {
//定数ファイル
/// <summary>
/// 変更の可能性のある定数
/// </summary>
public static class _K {
	// enum class
	public enum enActBtn {	// ボタン入力 → inputBtn
		/// <summary>
		/// Values run from ebn_normal = 0 to ebn_atk = 5, with no count member, so a loop over this
		/// enum needs its own bound.
		/// </summary>
		ebn_normal,
		ebn_jet,	// A
		ebn_jetE,	// B
		ebn_jump,	// A+B, C
		ebn_su,		// A+C
		ebn_atk		// B+C
	}
	/// <summary>
	/// 27 members from ead_normal = 0 to ead_grpDmF = 26, so ead_MAX = 27. ead_off sits at 22
	/// between ead_graspPr and ead_grpDmC, so the grpDm values do not form one run: ead_grpDmB is
	/// 16 but ead_grpDmC is 23. Inserting a member shifts every later value and ead_MAX.
	/// </summary>
	public enum enActDm {
		ead_normal,
		ead_dam1_f,
		ead_dam1_b,
		ead_dam2_f,
		ead_dam2_b,
		ead_fly1_f,
		ead_fly1_b,
		ead_fly2_f,
		ead_fly2_b,
		ead_groggy,
		ead_awake,
		ead_down,
		ead_downB,
		ead_death,
		ead_grasp,
		ead_grpDmA,
		ead_grpDmB,
		ead_grpUKick,
		ead_grpThrow,
		ead_grpFlyA,
		ead_grpFlyB,
		ead_graspPr,
		ead_off,
		ead_grpDmC,
		ead_grpDmD,
		ead_grpDmE,
		ead_grpDmF,
		ead_MAX
	};
	/// <summary>
	/// eam_init takes 0 and eam_normal 1, and eam_MAX is 34. eam_itmDefV, eam_itmDefH and
	/// eam_itmDefL are 29, 30 and 31 here, while the like-named members of enItemEquippingActAt are
	/// 0, 1 and 2, so a value cannot be cast from one enum to the other.
	/// </summary>
	public enum enActMv {
		eam_init,
		eam_normal,
		eam_walk,
		eam_jump,
		eam_crouch,
		eam_punchA,
		eam_punchB,
		eam_kick,
		eam_ryubi,
		eam_bakuma,
		eam_tensatu,
		eam_ladder,
		eam_jkick,
		eam_headbutt,
		eam_elbow,
		eam_sobut,
		eam_spinhead,
		eam_finA,
		eam_finB,
		eam_finSp1,
		eam_finSp2,
		eam_grasp,
		eam_grpAtkA,
		eam_grpAtkB,
		eam_grpUKick,
		eam_grpThrow,
		eam_grpCnlFt,
		eam_grpCnlBk,
		eam_graspPr,
		eam_itmDefV,
		eam_itmDefH,
		eam_itmDefL,
		eam_carryNormal,
		eam_carryWalk,
		eam_MAX
	};
	/// <summary>
	/// A single named number: ady_Bak is 7, usable as a number only after a cast to int.
	/// </summary>
	public enum enAnD {	// アニメ番号
		ady_Bak = 7	// 竜尾の落下コマ
	}
	/// <summary>
	/// Near, Mid and Far take 0, 1 and 2 and eam_MAX is 3, the same values as enEAPEnemyDistRange.
	/// The eam_ prefix also appears in enActMv, so a bare name needs its enum in view.
	/// </summary>
	public enum enApproachMode {
		eam_Near,
		eam_Mid,
		eam_Far,
		eam_MAX
	}
	public enum enAtkDmgSEDt {
		eads_atk,
		eads_fr,
		eads_dmg,
		eads_MAX
	}
	/// <summary>
	/// 18 entries, eas_MAX = 18, in an order of their own: eas_kick is 1, eap_kick is 2 and
	/// eam_kick is 7, so values do not carry over between enAtkToScore, enEnmAtkPow and enActMv.
	/// </summary>
	public enum enAtkToScore {
		eas_punch,
		eas_kick,
		eas_headbutt,
		eas_finA,
		eas_finB,
		eas_jkick,
		eas_grpThrow,
		eas_grpAtkB,
		eas_elbow,
		eas_sobut,
		eas_spinhead,
		eas_ryubi,
		eas_tensatu,
		eas_bakuma,
		eas_grpUKick,
		eas_grpAtkA,
		eas_finSp1,
		eas_finSp2,
		eas_MAX
	}
	/// <summary>
	/// Each eba_LvNN equals its own number, 0 to 20, so eba_Max is 21; enEnmLv stops at 15.
	/// </summary>
	public enum enBossAtkPow {
		eba_Lv00,
		eba_Lv01,
		eba_Lv02,
		eba_Lv03,
		eba_Lv04,
		eba_Lv05,
		eba_Lv06,
		eba_Lv07,
		eba_Lv08,
		eba_Lv09,
		eba_Lv10,
		eba_Lv11,
		eba_Lv12,
		eba_Lv13,
		eba_Lv14,
		eba_Lv15,
		eba_Lv16,
		eba_Lv17,
		eba_Lv18,
		eba_Lv19,
		eba_Lv20,
		eba_Max
	}
	public enum enDataClearState { // 追加 2015.06.22
		edc_ClearDataPre,
		edc_ClearDataNo,
		edc_ClearDataYes,	// 周りくどいかな？
		edc_Max
	}
	/// <summary>
	/// edr_non occupies 0, so a field of this type left at its default holds edr_non rather than a
	/// winner; edr_Draw is 3.
	/// </summary>
	public enum enDuelResult {
		edr_non,
		edr_Win1P,
		edr_Win2P,
		edr_Draw,
		edr_Max
	}
	public enum enDuelResultState {
		eds_non,
		eds_VanishWait,
		eds_WinLose,
		eds_Result,
		eds_Max
	}
	/// <summary>
	/// Two slots, count 2; EAP_DRAW_ADD_DATA_NO below is a separate constant of 10 and is not
	/// derived from this count.
	/// </summary>
	public enum enEAPDrawAdd {
		eEAP_VPD_AwakeDelay,
		eEAP_VPD_NextDrawing,
		eEAP_VPD_MAX
	}
	/// <summary>
	/// tpA to tpF are 0 to 5 here, while enEnmBrainType puts eeb_def first, so each like-named tp
	/// member there is one higher (eeb_tpA is 1).
	/// </summary>
	public enum enEAPEnemyBrainType {
		eEAP_EBT_tpA,
		eEAP_EBT_tpB,
		eEAP_EBT_tpC,
		eEAP_EBT_tpD,
		eEAP_EBT_tpE,
		eEAP_EBT_tpF,	// やられやられ
		eEAP_EBT_MAX
	}
	public enum enEAPEnemyDistRange {
		eEAP_EDR_Near,
		eEAP_EDR_Mid,
		eEAP_EDR_Far,
		eEAP_EDR_MAX,
	}
	public enum enEAPEnemyHands {
		eEAP_EH_BearHands,
		eEAP_EH_ItemS,
		eEAP_EH_ItemM,
		eEAP_EH_ItemL,
		eEAP_EH_MAX
	}
	/// <summary>
	/// Four blocks by prefix: BH from 0 to 10, IS from 11 to 16, IM from 17 to 22 and IL at 23 and
	/// 24, giving eEAP_EI_MAX = 25. Each block opens with its stay member, so adding a member to an
	/// early block moves every later block's values.
	/// </summary>
	public enum enEAPEnemyInput {
		eEAP_EI_BH_stay,
		eEAP_EI_BH_punch,
		eEAP_EI_BH_kick,
		eEAP_EI_BH_headbutt,
		eEAP_EI_BH_elbow,
		eEAP_EI_BH_sobut,
		eEAP_EI_BH_jkick,
		eEAP_EI_BH_tensatu,
		eEAP_EI_BH_bakuma,
		eEAP_EI_BH_ryubi,
		eEAP_EI_BH_grasp,
		eEAP_EI_IS_stay,
		eEAP_EI_IS_punch,
		eEAP_EI_IS_kick,
		eEAP_EI_IS_elbow,
		eEAP_EI_IS_jkick,
		eEAP_EI_IS_tensatu,
		eEAP_EI_IM_stay,
		eEAP_EI_IM_punch,
		eEAP_EI_IM_kick,
		eEAP_EI_IM_elbow,
		eEAP_EI_IM_jkick,
		eEAP_EI_IM_tensatu,
		eEAP_EI_IL_stay,
		eEAP_EI_IL_punch,
		eEAP_EI_MAX
	}
	public enum enEAPEnemyToPlayerDir {
		eEAP_EPD_Front,
		eEAP_EPD_Back,
		eEAP_EPD_MAX,
	}
	/// <summary>
	/// 30 types from eEAP_ETN_Wil = 0 to eEAP_ETN_E12 = 29. enEnemyTypeNo lists the same positions
	/// after an extra eet_non at 0, so by position each of its members is one higher: eEAP_ETN_Wil
	/// 0 against eet_Wil 1, eEAP_ETN_E01 18 against eet_Ex01 19.
	/// </summary>
	public enum enEAPEnemyTypeNo {
		eEAP_ETN_Wil,
		eEAP_ETN_Row,
		eEAP_ETN_Lin,
		eEAP_ETN_LinM,
		eEAP_ETN_Abo,
		eEAP_ETN_Jef,
		eEAP_ETN_Bru,
		eEAP_ETN_Chi,
		eEAP_ETN_Mas,
		eEAP_ETN_Cdy,
		eEAP_ETN_Jak,
		eEAP_ETN_Cas,
		eEAP_ETN_Sha,
		eEAP_ETN_Ash,
		eEAP_ETN_Yam,
		eEAP_ETN_Soe,
		eEAP_ETN_Ayu,
		eEAP_ETN_Kdn,
		eEAP_ETN_E01,	// ドエス(男)
		eEAP_ETN_E02,	// ビーチ
		eEAP_ETN_E03,	// 覆面
		eEAP_ETN_E04,	// ノーム
		eEAP_ETN_E05,	// マスカー
		eEAP_ETN_E06,	// ダイソン(裸ハッサン)
		eEAP_ETN_E07,	// ダイソン(肌色ハッサン)
		eEAP_ETN_E08,	// ワタクシ(S)
		eEAP_ETN_E09,	// ワタクシ(M)
		eEAP_ETN_E10,	// ワタクシ(L)
		eEAP_ETN_E11,	// アルト(S)
		eEAP_ETN_E12,	// アルト(M)
		eEAP_ETN_MAX
	}
	public enum enEAPPlayerState {
		eEAP_PST_stand,
		eEAP_PST_fly,
		eEAP_PST_jump,
		eEAP_PST_bendback,
		eEAP_PST_groggy,
		eEAP_PST_ladder,
		eEAP_PST_MAX
	}
	/// <summary>
	/// 19 entries, eec_MAX = 19, in an order of its own: there is no LinM entry, and eec_Okd,
	/// eec_Sei, eec_Ran and eec_Unk are included, so eec_Abo is 3 while eet_Abo is 5 and
	/// eEAP_ETN_Abo is 4.
	/// </summary>
	public enum enEnemyClearDtNo {
		eec_Wil,
		eec_Row,
		eec_Lin,
		eec_Abo,
		eec_Jef,
		eec_Bru,
		eec_Chi,
		eec_Mas,
		eec_Cod,	// コーデ
		eec_Jak,
		eec_Okd,
		eec_Ash,
		eec_Yam,
		eec_Soe,
		eec_Ayu,
		eec_Kod,
		eec_Sei,		// 聖歌団
		eec_Ran,	// ランズ - Boss
		eec_Unk,		// アンノウン - Boss
		eec_MAX
	}
	/// <summary>
	/// 14 slots, ees_MAX = 14; enEnmSpdLv reuses the ees_ prefix, and its ees_MAX is 3.
	/// </summary>
	public enum enEnemySESet {
		ees_punch,
		ees_kick,
		ees_headbutt,
		ees_elbow,
		ees_sobut,
		ees_jkick,
		ees_tensatu,
		ees_bakuma,
		ees_ryubi,
		ees_grasp,
		ees_finA,
		ees_finB,
		ees_spinhead,
		ees_ext,
		ees_MAX
	}
	/// <summary>
	/// eet_non at 0 means a field left at its default holds no type; eet_ply is 31, after the
	/// twelve Ex members, and eet_MAX is 32.
	/// </summary>
	public enum enEnemyTypeNo {
		eet_non,
		eet_Wil,
		eet_Row,
		eet_Lin,
		eet_LinM,
		eet_Abo,
		eet_Jef,
		eet_Bru,
		eet_Chi,
		eet_Mas,
		eet_Cod,
		eet_Jak,
		eet_Cas,
		eet_Sha,
		eet_Ash,
		eet_Yam,
		eet_Soe,
		eet_Ayu,
		eet_Kod,
		eet_Ex01,
		eet_Ex02,
		eet_Ex03,
		eet_Ex04,
		eet_Ex05,
		eet_Ex06,
		eet_Ex07,
		eet_Ex08,
		eet_Ex09,
		eet_Ex10,
		eet_Ex11,
		eet_Ex12,
		eet_ply,
		eet_MAX		// 終点
	}
	/// <summary>
	/// 28 types, eef_MAX = 28. The SpVer, SpHor and SpAAt groups take 10 to 15, 16 to 21 and 22 to
	/// 27.
	/// </summary>
	public enum enEnmAtkDmType {
		eef_huttobi_Normal,		// 吹っ飛び - punch, kick, ryubi, headbutt, elbow, jkick, sobut, finA
		eef_huttobi_Throw,		// 吹っ飛び - tensatu, grpUKick, grpThrow
		eef_Kagami,				// 鏡
		eef_Kubifuri,			// 首振
		eef_huttobi_Special1,	// 吹っ飛び - finB
		eef_huttobi_Special2,	// 吹っ飛び - spinhead
		eef_huttobi_Special3,	// 吹っ飛び - grpAtkA
		eef_huttobi_Special4,	// 吹っ飛び - bakuma
		eef_huttobi_Special5,	// 吹っ飛び - grpAtkB
		eef_huttobi_Special6,	// 吹っ飛び - finSp1
		eef_huttobi_SpVer1,		// - Boss 上
		eef_huttobi_SpVer2,		// - Boss 上
		eef_huttobi_SpVer3,		// - Boss 下
		eef_huttobi_SpVer4,		// - Boss 下
		eef_huttobi_SpVer5,		// - Boss u
		eef_huttobi_SpVer6,		// - Boss d
		eef_huttobi_SpHor1,		// - Boss 右 - finSp2
		eef_huttobi_SpHor2,		// - Boss 左 - finSp2
		eef_huttobi_SpHor3,		// - Boss 右
		eef_huttobi_SpHor4,		// - Boss 左
		eef_huttobi_SpHor5,		// - Boss R
		eef_huttobi_SpHor6,		// - Boss L
		eef_huttobi_SpAAt1,		// - Interval Min Vec Up - Boss Only
		eef_huttobi_SpAAt2,		// - Interval Min Vec Dw - Boss Only
		eef_huttobi_SpAAt3,		// - Interval Min Vec U  - Boss Only
		eef_huttobi_SpAAt4,		// - Interval Min Vec D  - Boss Only
		eef_huttobi_SpAAt5,		// - Interval Min Vec V  - Boss Only
		eef_huttobi_SpAAt6,		// - Interval Min Vec W  - Boss Only
		eef_MAX
	}
	public enum enEnmAtkDt {
		eead_power,
		eead_dmact,
		eead_MAX
	}
	/// <summary>
	/// 16 entries, eap_MAX = 16. It has both punchA and punchB but no grpUKick, finSp1 or finSp2,
	/// which enActMv and enAtkToScore do include.
	/// </summary>
	public enum enEnmAtkPow {	// ここは getEnmAtkPower() で使用
		eap_punchA,
		eap_punchB,
		eap_kick,
		eap_ryubi,
		eap_bakuma,
		eap_tensatu,
		eap_jkick,
		eap_headbutt,
		eap_elbow,
		eap_sobut,
		eap_grpAtkA,
		eap_grpAtkB,
		eap_grpThrow,
		eap_spinhead,
		eap_finA,
		eap_finB,
		eap_MAX
	}
	public enum enEnmBrainType {
		eeb_def,
		eeb_tpA,
		eeb_tpB,
		eeb_tpC,
		eeb_tpD,
		eeb_tpE,
		eeb_tpF,
		eeb_MAX
	}
	public enum enEnmJumpConst {
		ejc_JmpVy,
		ejc_JmpGv,
		ejc_JmpVx,
		ejc_Max
	}
	public enum enEnmJumpType {
		ejt_JmpN, // ジャンプ無し
		ejt_Jmp1, // - M   -   -
		ejt_Jmp2, // - -   S3  -
		ejt_Jmp3, // S2m   -   -
		ejt_Jmp4, // -  M  -   S
		ejt_Jmp5, // - -  S3   -
		ejt_Max
	}
	public enum enEnmLv {
		eel_Lv00,
		eel_Lv01,
		eel_Lv02,
		eel_Lv03,
		eel_Lv04,
		eel_Lv05,
		eel_Lv06,
		eel_Lv07,
		eel_Lv08,
		eel_Lv09,
		eel_Lv10,
		eel_Lv11,
		eel_Lv12,
		eel_Lv13,
		eel_Lv14,
		eel_Lv15,
		eel_MAX
	}
	/// <summary>
	/// No count member: ena_KA = 2 is the last value.
	/// </summary>
	public enum enEnmNormalAtkMv {	// enemyAtkDt 通常攻撃の番号
		ena_PA,
		ena_PB,
		ena_KA
	}
	public enum enEnmSpdLv {
		ees_Lv1,
		ees_Lv2,
		ees_Lv3,
		ees_MAX
	}
	public enum enEnmTypeDt {
		eetd_stamina,
		eetd_speed,
		eetd_brain,
		eetd_MAX
	}
	/// <summary>
	/// efp_None holds 0, so efp_TypeN equals N for 1 to 16, and efp_Max is 17.
	/// </summary>
	public enum enFarPosType {
		efp_None,
		efp_Type1,
		efp_Type2,
		efp_Type3,
		efp_Type4,
		efp_Type5,
		efp_Type6,
		efp_Type7,
		efp_Type8,
		efp_Type9,
		efp_Type10,
		efp_Type11,
		efp_Type12,
		efp_Type13,
		efp_Type14,
		efp_Type15,
		efp_Type16,
		efp_Max
	}
	public enum enGameExitFont {
		elgef_spGameExit,
		elgef_spGameExitConfirm,
		elgef_spNo,
		elgef_Max
	}
	public enum enGameExitState { // ランキングではないので何も関係はない
		eGameExitStateYes,
		eGameExitStateNo,
		ege_Max
	}
	/// <summary>
	/// Nine entries, egm_Max = 9; enGameMode reuses the egm_ prefix, where egm_2P is 1 as egm_Duel
	/// is here, and its egm_Max is 3.
	/// </summary>
	public enum enGameMenu {
		egm_Story,
		egm_Duel,
		egm_Survival,
		egm_KeyConfig,
		egm_Option,
		egm_Online,
		egm_OnlineDuel,
		egm_OnlineSurvival,
		egm_GameExit,
		egm_Max
	}
	public enum enGameMode {
		egm_1P,
		egm_2P,
		egm_2PHit,
		egm_Max
	}
	/// <summary>
	/// 20 kinds, ecw_Max = 20; GIMMICK_TOTAL_NO below is 16 and is an independent literal.
	/// </summary>
	public enum enGmkType {
		ecw_cnv2R, // コンベア2段右
		ecw_cnv2L, // コンベア2段左
		ecw_cnv3R, // コンベア3段右
		ecw_cnv3L, // コンベア3段左
		ecw_blkS,  // ブロックS
		ecw_blkL,  // ブロックL
		ecw_gerR,  // 補助ギア右回転
		ecw_gerL,  // 補助ギア左回転
		ecw_pilU,  // 上昇杭
		ecw_pilD,  // 下降杭
		ecw_lnc2D, // 2段攻撃砲
		ecw_lnc3D, // 3段攻撃砲
		ecw_rck,   // 岩石と岩壁
		ecw_saw,   // 切断機
		ecw_doorAr, // 開閉ドア - エリア
		ecw_doorGm, // 開閉ドア - ゲート
		ecw_lift,   // リフト
		ecw_splash, // 水しぶき
		ecw_elevator, // エレベーター
		ecw_ship, // 船
		ecw_Max
	}

#warning 新規必須項目 - 追加 - 2014/06/05
	public enum enGraspDir {
		egd_grpFt,
		egd_grpBk,
		egd_grpBh,
		egd_MAX
	}
	/// <summary>
	/// egr_atC to egr_atF come after egr_cnlB, so the at members are 0, 1 and 6 to 9 rather than
	/// one run; egr_MAX is 10.
	/// </summary>
	public enum enGraspedRelease {
		egr_atA,
		egr_atB,
		egr_upk,
		egr_thr,
		egr_cnlF,
		egr_cnlB,
		egr_atC,
		egr_atD,
		egr_atE,
		egr_atF,
		egr_MAX
	}
	public enum enHitModeTitlePosDiff {	// タイトル 2PHit時 1Pキャラ位置ずらし
		_160 = 160
	}

	// add - start - 2014/12/01
	// 背景物用 
	public enum enIncludeBoxNo {
		/// <summary>
		/// Twenty box numbers 0 to 19, includeBoxNoMAX = 20; INCLUDE_BOX_MAX further down is 8 and
		/// is a separate value.
		/// </summary>
		includeBoxNo00,
		includeBoxNo01,
		includeBoxNo02,
		includeBoxNo03,
		includeBoxNo04,
		includeBoxNo05,
		includeBoxNo06,
		includeBoxNo07,
		includeBoxNo08,
		includeBoxNo09,
		includeBoxNo10,
		includeBoxNo11,
		includeBoxNo12,
		includeBoxNo13,
		includeBoxNo14,
		includeBoxNo15,
		includeBoxNo16,
		includeBoxNo17,
		includeBoxNo18,
		includeBoxNo19,
		includeBoxNoMAX
	};
	public enum enIncludeBoxProp {
		ibp_itemNo,
		ibp_enmType,
		ibp_enmLv,
		ibp_MAX
	}
	public enum enIncludeGroup {
		includeGroupElement0,
		includeGroupElement1,
		includeGroupElement2,
		includeGroupElement3,
		includeGroupElement4,
		includeGroupElement5,
		includeGroupElement6,
		includeGroupElement7,
		includeGroupElement8,
		includeGroupElement9,
		includeGroupMAX
	};

	/// <summary>
	/// Indices 0 to 6, eib_Max 7. enInputKBButton has S and SB where this set has D and SV, and its
	/// eik_HB is 12 against eib_HB 4, so indices differ between the two sets.
	/// </summary>
	public enum enInputButton {
		eib_A,
		eib_B,
		eib_C,
		eib_D,
		eib_HB,
		eib_SV,
		eib_EL,
		eib_Max
	}
	/// <summary>
	/// eii_Any is 2, after the two players; enItemIsolateState reuses the eii_ prefix with values
	/// of its own.
	/// </summary>
	public enum enInputIndex {
		eii_1P,
		eii_2P,
		eii_Any,
		eii_Max
	}
	/// <summary>
	/// The four straight directions take 0 to 3, then the diagonals UL, DL, DR and UR take 4 to 7.
	/// enLimitCheckType starts with elc_None and orders its diagonals UR, UL, DR, DL, so eik_UL is
	/// 4 but elc_UL is 6.
	/// </summary>
	public enum enInputKBButton {
		eik_U,
		eik_D,
		eik_L,
		eik_R,
		eik_UL,
		eik_DL,
		eik_DR,
		eik_UR,
		eik_S,
		eik_A,
		eik_B,
		eik_C,
		eik_HB,
		eik_SB,
		eik_EL,
		eik_Max
	}
	public enum enItemAnimeDt {
		eia_spNo,
		eia_frNo,
		eia_rvFl,
		eia_MAX
	}
	public enum enItemAtkDt { // 仕様備忘録 : bushで獲得できるのは吹っ飛ばせないもの
		eat_bush,
		eat_throw,
		eat_Max
	}
	public enum enItemAttackSide {
		eia_None,
		eia_Player,
		eia_Enemy,
		eia_MAX
	}
	public enum enItemBombDt {
		eib_expTm,
		eib_twkTm,
		eib_rctAtW,
		eib_rctAtH,
		eib_MAX
	}
	public enum enItemConcealDt {
		eic_Use,	// 使用,未使用
		eic_Num,	// 使用する場合の番号指定
		eic_MAX
	}
	public enum enItemEqKomaDt {
		eik_sprtNo,
		eik_equipPX,
		eik_equipPY,
		eik_rev,
		eik_fr,
		eik_rectX,
		eik_rectY,
		eik_rectWidth,
		eik_rectHeight,
		eik_rectDepth,
		eik_MAX
	}
	public enum enItemEquippingActAt {		// 装備アイテムがプレイヤーに身に着けられている時の攻撃行動の定義
		ieaA_itmDefV,
		ieaA_itmDefH,
		ieaA_itmDefL,
		ieaA_MAX
	}
	/// <summary>
	/// Values are fixed at 8 to 15 instead of counting from 0, so ieaD_MAX is 16, one past the last
	/// value, though there are only eight members. They are not the like-named enActDm values:
	/// ead_dam1_f is 1 and ead_grasp is 14.
	/// </summary>
	public enum enItemEquippingActDm {		// 装備アイテムがプレイヤーに身に着けられている時の被ダメージ行動の定義
		ieaD_dam1_f	= 8,
		ieaD_groggy	= 9,
		ieaD_grasp	= 10,
		ieaD_grpDmA	= 11,
		ieaD_grpDmB	= 12,
		ieaD_grpUKick = 13,
		ieaD_grpThrow = 14,
		ieaD_graspPr = 15,
		ieaD_MAX
	}
	public enum enItemEquippingActMv {		// 装備アイテムがプレイヤーに身に着けられている時の移動行動の定義
		ieaM_normal,
		ieaM_walk,
		ieaM_jump,
		ieaM_crouch,
		ieaM_kick,
		ieaM_ladder,
		ieaM_jkick,
		ieaM_finB,
		ieaM_MAX
	}
	public enum enItemIsolateState {
		eii_Init,
		eii_Stay,
		eii_Move,
		eii_Drop,
		eii_Etc1,
		eii_Etc2,
		eii_Etc3,
		eii_Etc4,
		eii_Etc5,
		eii_Vanish,
		eii_None,
		eii_Hidden,
		eii_MAX
	}
	/// <summary>
	/// ein_NONE is 0, so a field left at its default holds no item; the items run from ein_S_Knife
	/// = 1 to ein_C_Aura = 25, and ein_MAX is 26.
	/// </summary>
	public enum enItemName {
		ein_NONE,
		ein_S_Knife,
		ein_S_Boomerang,
		ein_E_FireBottle,
		ein_E_Dynamite,
		ein_E_Grenade,
		ein_M_Chain,
		ein_M_Bat,
		ein_M_MetalStick,
		ein_H_MetalPillar,
		ein_L_Box,
		ein_L_Drum,
		ein_L_Rock,
		ein_X_Container,
		ein_X_Box,
		ein_X_Drum,
		ein_X_Rock,
		ein_X_Wood,
		ein_X_Tire,
		ein_C_Smoke,
		ein_C_Shuriken,
		ein_C_Knife,
		ein_C_FireBottle,
		ein_C_Dynamite,
		ein_C_Grenade,
		ein_C_Aura,
		ein_MAX
	}
	// 画像アニメーション定数更新 2014/11/14
	public enum enItemProperty {
		eip_MotionTp,
		eip_ThrwedAnimeTp,
		eip_ThrwedOrbitTp,
		eip_AtkedSlideTp,
		eip_VanishTp,
		eip_possessedPosX,
		eip_possessedPosY,
		eip_IncludeItemNo,
		eip_MAX
	}
	public enum enItemSESet {
		eis_swing,
		eis_bound,
		eis_hit,
		eis_ext,
		eis_MAX
	}
	/// <summary>
	/// eis_Explosion and eis_Possessed take 8 and 9, which places eis_Move through eis_Death at 10
	/// to 13, with eis_MAX 14; enItemSESet reuses the eis_ prefix, and its eis_MAX is 4.
	/// </summary>
	public enum enItemState {
		eis_Init,
		eis_Sleep,
		eis_Include,	// 隠し将棋倒しの時のみ使用
		eis_Stay,
		eis_StayHitWait,
		eis_StayCount,
		eis_Bound,
		eis_Slide,
		eis_Explosion,	// add 2015.03.23
		eis_Possessed,	// add 2015.03.25
		eis_Move,
		eis_Drop,
		eis_Vanish,
		eis_Death,
		eis_MAX
	}
	public enum enItemThrowDt {
		eit_boundTs,
		eit_posInitY,
		eit_spdX, 
		eit_spdY,
		eit_grvY,
		eit_MAX
	}
	public enum enKeepingDt {
		ekd_crd,
		ekd_scrHi,
		ekd_scr1P,
		ekd_scr2P,
		ekd_rst1P,
		ekd_rst2P,
		ekd_useChrNo1P,
		ekd_useChrNo2P,
		ekd_clear,
		ekd_Max
	}
	/// <summary>
	/// ekc_ButtonZero is 2, the button rows follow from ekc_ButtonU = 3 to ekc_ButtonEL = 13, and
	/// ekc_Max is 14.
	/// </summary>
	public enum enKeyConfig {
		ekc_OK, ekc_Config,
		ekc_ButtonZero, ekc_ButtonU, ekc_ButtonD, ekc_ButtonL, ekc_ButtonR, ekc_ButtonS, 
		ekc_ButtonA, ekc_ButtonB, ekc_ButtonC, ekc_ButtonHB, ekc_ButtonSV, ekc_ButtonEL, ekc_Max
	};
	public enum enKeyConfigModeState {
		eks_ModeSelectTitle,
		eks_ModeSelectConfig,
		eks_KeyConfig,
		eks_Max
	}
	/// <summary>
	/// Same layout with the diagonals inserted: ekb_ButtonZero is 2, directions take 3 to 10,
	/// ekb_ButtonS is 11, A to EL take 12 to 17, and ekb_Max is 18. Like buttons differ between the
	/// two config enums, for example ekc_ButtonA 8 against ekb_ButtonA 12.
	/// </summary>
	public enum enKeyboardConfig {
		ekb_OK, ekb_Config,
		ekb_ButtonZero, ekb_ButtonU, ekb_ButtonD, ekb_ButtonL, ekb_ButtonR, 
		ekb_ButtonUL, ekb_ButtonDL, ekb_ButtonDR, ekb_ButtonUR, ekb_ButtonS, 
		ekb_ButtonA, ekb_ButtonB, ekb_ButtonC, ekb_ButtonHB, ekb_ButtonSB, ekb_ButtonEL, ekb_Max
	};
	/// <summary>
	/// Three header fields come first, then four rectangles of x, y, width and height, giving
	/// ekd_MAX = 3 + 4 × 4 = 19. The rectangles follow enRectType order, so a rectangle's x field
	/// is 3 + 4 × its enRectType value: ert_rectDm1 is 2, and 3 + 8 = 11 = ekd_rectDm1PosX.
	/// enKeepingDt reuses the ekd_ prefix.
	/// </summary>
	public enum enKomaDt {
		ekd_frNum,
		ekd_posCenter,
		ekd_posAddY,
		ekd_rectAt1PosX,
		ekd_rectAt1PosY,
		ekd_rectAt1Width,
		ekd_rectAt1Height,
		ekd_rectAt2PosX,
		ekd_rectAt2PosY,
		ekd_rectAt2Width,
		ekd_rectAt2Height,
		ekd_rectDm1PosX,
		ekd_rectDm1PosY,
		ekd_rectDm1Width,
		ekd_rectDm1Height,
		ekd_rectDm2PosX,
		ekd_rectDm2PosY,
		ekd_rectDm2Width,
		ekd_rectDm2Height,
		ekd_MAX
	}

	// add - start - 2014/10/22
	public enum enLanguageFont {
		/// <summary>
		/// 30 entries, elf_Max 30. elf_psContinue and elf_psExitGame sit in the middle at 11 and
		/// 12, so every entry from elf_vsCsPlayerSelect on is 13 or higher; any further insertion
		/// likewise shifts all later values and any table kept in this order.
		/// </summary>
		elf_stBkCredit,
		elf_stBkHiScore,
		elf_stBkGameOver,
		elf_stBkTime,
		elf_stBkContinue,
		elf_stReleaseChar,	// 番号差し替えなので, いつもどおり文面は別
		elf_stReleaseChars,
		elf_stMissionClearX,	// 微妙にいつもと違う文面
		elf_stMissionClearXX,
		elf_psPlayer1,
		elf_psPlayer2,
		elf_psContinue,// - start - add 2015/04/5
		elf_psExitGame,// - start - add 2015/06/26
		elf_vsCsPlayerSelect,
		elf_vsBkRest,
		elf_vsBkWin,
		elf_vsBkLose,
		elf_vsBkDraw,
		elf_vsRs1PWin,
		elf_vsRs2PWin,
		elf_vsRsDraw,
		elf_vsRsNextGame,
		elf_svBkFloor,
		elf_svBkBeat,
		elf_svBkPoint,
		elf_svRsResult,
		elf_svRsMenu,
		elf_svRsPushAnyKey,
		elf_svReleaseChar,
		elf_svReleaseChars,
		elf_Max
	}
	public enum enLanguageMode {
		elm_jpn,
		elm_eng,
		elm_lm1,
		elm_ll1,
		elm_ll2,
		elm_ll3,
		elm_Max
	}
	//- start - add 2015/07/24
	public enum enLanguageOnlineFont {
		/// <summary>
		/// elof_none is 0. stOnTextCantRival and stOnTextCantFriend have no elof_ prefix but count
		/// in the same run at 10 and 11, and elof_Max is 24.
		/// </summary>
		elof_none,
		elof_spOnPauseDiscon,
		elof_france,
		elof_stPartnerDisCon,
		elof_stOnPauseResume,
		elof_stOnTextRival,
		elof_stOnlineFirend,
		elof_stOnTextFindRival,
		elof_stOnTextFindFirend,
		elof_stOnContinue,
		stOnTextCantRival,
		stOnTextCantFriend,
		elof_stOnPause,
		elof_tiOnMenu,
		elof_stOnSyncDis,
		elof_OnlineMenu,
		elof_OnModeSelect,
		elof_OnCharSelect,
		elof_Online,
		elof_OnlineRed,
		elof_You,
		elof_OnlineHideBack,
		elof_OnlineBack,
		elof_Hatena,
		elof_Max
	}
	//- end - add 2015/07/24
	public enum enLgEngFontSmall {	// 小フォント番号（英）
		/// <summary>
		/// Explicit font numbers; the entries of enLgJapFontSmall are 298 and 299, six higher.
		/// </summary>
		_292_PLAYER_SELECT = 292,
		_293_PLAYER_SELECT = 293
	}
	public enum enLgJapFontSmall {	// 小フォント番号（日）
		_298_PLAYER_SELECT = 298,
		_299_PLAYER_SELECT = 299
	}
	/// <summary>
	/// ela_None is 0, then U1 to U5 take 1 to 5, C1 to CS take 6 to 9, D 10 to 11, R 12 to 13, B 14
	/// to 18 and L 19 to 20, with ela_Max 21.
	/// </summary>
	public enum enLimitArrowType {
		ela_None,
		ela_U1,
		ela_U2,
		ela_U3,
		ela_U4,
		ela_U5,
		ela_C1,
		ela_C2,
		ela_C3,
		ela_CS,
		ela_D1,
		ela_D2,
		ela_R1,
		ela_R2,
		ela_B1,
		ela_B2,
		ela_B3,
		ela_B4,
		ela_B5,
		ela_L1,
		ela_L2,
		ela_Max
	}
	public enum enLimitCheckType {
		elc_None,
		elc_U,
		elc_D,
		elc_L,
		elc_R,
		elc_UR,
		elc_UL,
		elc_DR,
		elc_DL,
		elc_Max
	}

	/// <summary>
	/// The members hold the plain sequence 0 to 6, so a one-bit mask for one of them is 1 shifted
	/// left by its value: emp_ladder is 3, which gives 8. emp_MAX is 7.
	/// </summary>
	public enum enMapChipProp {		// マップチップを構成するビットフラグ定数
		emp_height,
		emp_beam,
		emp_edge,
		emp_ladder,
		emp_death,
		emp_splash,
		emp_ladderNo,
		emp_MAX
	}
	/// <summary>
	/// _1 = 1 and the rest count on, so each name equals its number up to _12 = 12. No member has
	/// 0, which is the default value of a field of this type.
	/// </summary>
	public enum enMissionSelect {	// ミッションセレクト番号
		_1 = 1, _2, _3, _4, _5, _6, _7, _8, _9, _10, _11, _12
	}
	public enum enNetworkStandByLimit {	// 待ち受け時間（秒）
		_30SEC = 30
	}
	/// <summary>
	/// Here eos_Exit is 13 and eos_Max is 14, while enOptionState declares the same two names as 3
	/// and 4, so the enum name decides which number eos_Exit means.
	/// </summary>
	public enum enOnlineState {
		eOnlineState_Story,
		eOnlineState_Story_No_Atack,
		eOnlineState_Story_Atack,
		eOnlineState_Story_CharSelect,
		eOnlineState_Tower,
		eOnlineState_Tower_No_Atack,
		eOnlineState_Tower_Atack,
		eOnlineState_TowerCharSelect,
		eOnlineState_Duel,
		eOnlineState_Search,
		eOnlineState_Search_Faild,
		eOnlineState_CharConfirm,
		eOnlineState_DialogExit,
		eos_Exit,
		eos_Max

	}
 
	public enum enOptionState {
		eos_HowToPlay,
		eos_Bgm,
		eos_ClearData,
		eos_Exit,
		eos_Max
	}
	/// <summary>
	/// ept_None at 0 puts ept_1P at 1 and ept_2P at 2, one above epn_1P and epn_2P. enPlayerTypeNo
	/// reuses ept_ with ept_Bil 0 and ept_Jim 1, so ept_1P and ept_Jim share the value 1.
	/// </summary>
	public enum enPersonTypeNo {
		ept_None,
		ept_1P,
		ept_2P,
		ept_Enm,
		ept_MAX
	}
	/// <summary>
	/// epn_MAX is 2, the same number held by the separate constants PLAYERS and PLAYER_NO; changing
	/// one does not change the others.
	/// </summary>
	public enum enPlayerNo {
		epn_1P,
		epn_2P,
		epn_MAX
	}
	public enum enPlayerTypeNo {
		ept_Bil,
		ept_Jim,
		ept_MAX
	}
	public enum enPlayerableCharMode { // プレイヤーキャラクター入室可能数判定用
		epm_Story,
		epm_Battle,
		epm_MAX
	}
	public enum enPosXOtherMenu {	// タイトル サブメニュー位置X
		_1140 = 1140
	}
	public enum enPosYKeyboardConfig {	// キーボードコンフィグ カーソル位置Y
		_535 = 535,
		_580 = 580
	}
	public enum enPosYOtherMenu {	// タイトル サブメニュー位置Y
		_410 = 410,
		_530 = 530
	}
	public enum enQdrNo {
		eqn_1st,
		eqn_2nd,
		eqn_3rd,
		eqn_4th,
		eqn_MAX
	}
	public enum enRectType {
		ert_rectAt1,
		ert_rectAt2,
		ert_rectDm1,
		ert_rectDm2,
		ert_Max
	}
	/// <summary>
	/// Explicit numbers 2, 4, 101, 107 and 111 with no count member, so these names cannot be
	/// walked by counting.
	/// </summary>
	public enum enSceneScreenStory {	// シーンスクリーン番号
		_2 = 2,
		_4 = 4,
		_101 = 101,
		_107 = 107,
		_111 = 111
	}
	public enum enSelectTitleMenuPosX {	// タイトルメニュー カーソル位置X
		_720 = 720
	}
	/// <summary>
	/// Seven cursor heights from 200 to 520. The gaps are 55, 55, 50, 50, 55 and 55, not one fixed
	/// step, so a height cannot be computed from an index.
	/// </summary>
	public enum enSelectTitleMenuPosY {	// タイトルメニュー カーソル位置Y
		_200 = 200,
		_255 = 255,
		_310 = 310,
		_360 = 360,
		_410 = 410,
		_465 = 465,
		_520 = 520
	}
	public enum enSelectingCharMax {	// キャラ切替 探索回数
		_32 = 32
	}
	/// <summary>
	/// The count member uses a different prefix, est_MAX, and equals 5.
	/// </summary>
	public enum enSelectingKeyConfigMode {
		esk_Pad1P,
		esk_Pad2P,
		esk_Keyboard1P,
		esk_Keyboard2P,
		esk_ResetKey,
		est_MAX
	}
	/// <summary>
	/// The 40 stage steps come first, ess_00_0 = 0 to ess_12_2 = 39, with ess_01_1b counted as a
	/// step of its own, so ess_Title is 40. The mode and transition entries run up to ess_OnDuel =
	/// 64, and ess_MAX is 65. Several survival enums reuse the ess_ prefix with small values of
	/// their own.
	/// </summary>
	public enum enStageSeq {
		ess_00_0,
		ess_01_1,	ess_01_1b,	ess_01_2,
		ess_02_1,
		ess_03_1,	ess_03_2,
		ess_04_1,	ess_04_2,
		ess_05_1,	ess_05_2,	ess_05_3,
		ess_06_1,	ess_06_2,	ess_06_3,
		ess_07_1,	ess_07_2,
		ess_08_1,	ess_08_2,	ess_08_3,	ess_08_4,
		ess_09_1,	ess_09_2,	ess_09_3,
		ess_10_1,	ess_10_2,	ess_10_3,	ess_10_4,	ess_10_5,	ess_10_6,	ess_10_7,	ess_10_8,	ess_10_9,
		ess_11_1,	ess_11_2,	ess_11_3,	ess_11_4,	ess_11_5,
		ess_12_1,	ess_12_2,
		ess_Title,
		ess_Start,
		ess_01to02,
		ess_02to03,
		ess_03to04,
		ess_04to05,
		ess_05to06,
		ess_06to07,
		ess_07to08,
		ess_08to09,
		ess_09to10,
		ess_10to11,
		ess_11to12,
		ess_Ending,
		ess_DuelSelect,
		ess_Duel,
		ess_Survival,
		ess_Logo,
		ess_Prologue,
		ess_OnLineSelect,
		ess_OnSearchCoop,
		ess_OnCoopSelect,
		ess_OnDuelSelect,
		ess_OnSearchDuel,
		ess_OnDuel,
		ess_MAX
	}
	public enum enSurvivalAppearType {
		esa_TypeA,
		esa_TypeB, 
		esa_TypeC,
		esa_TypeD,
		esa_TypeE,
		esa_TypeF,
		esa_Max
	}
	public enum enSurvivalBrainLv {
		esb_Lv0,
		esb_Lv1,
		esb_Lv2,
		esb_Max
	}
	public enum enSurvivalEnemyLv {
		ese_Lv0,
		ese_Lv1,
		ese_Lv2,
		ese_Lv3,
		ese_Max
	}
	public enum enSurvivalEnemyStatus {
		ess_Atk,
		ess_Stm,
		ess_Max
	}
	public enum enSurvivalResultState {
		ess_non,
		ess_VanishWait,
		ess_GameOver,
		ess_ResultA,
		ess_ResultB,
		ess_Max
	}
	public enum enSurvivalStageType {
		ess_0,
		ess_1,
		ess_2,
		ess_3,
		ess_4,
		ess_5,
		ess_6,
		ess_7,
		ess_8,
		ess_9,
		ess_Max
	}
	public enum enTarget2ndState {
		ets_stA,
		ets_stB,
		ets_stC,
		ets_stD,
		ets_stE,
		ets_stF,
		ets_stG,		// 投げられた連絡があった場合
		ets_MAX
	}
	public enum enTargetPriority {
		etp_1st,
		etp_2nd,
		etp_3rd,
		etp_NONE,
		etp_MAX
	}
	/// <summary>
	/// Each ewt_ suffix is five times the member's value, from ewt_000 = 0 to ewt_180 = 36 (36 × 5
	/// = 180). ewtt_Fast follows at 37, and ewt_Max is 38.
	/// </summary>
	public enum enWaitTimeType {
		ewt_000,
		ewt_005,
		ewt_010,
		ewt_015,
		ewt_020,
		ewt_025,
		ewt_030,
		ewt_035,
		ewt_040,
		ewt_045,
		ewt_050,
		ewt_055,
		ewt_060,
		ewt_065,
		ewt_070,
		ewt_075,
		ewt_080,
		ewt_085,
		ewt_090,
		ewt_095,
		ewt_100,
		ewt_105,
		ewt_110,
		ewt_115,
		ewt_120,
		ewt_125,
		ewt_130,
		ewt_135,
		ewt_140,
		ewt_145,
		ewt_150,
		ewt_155,
		ewt_160,
		ewt_165,
		ewt_170,
		ewt_175,
		ewt_180,
		ewtt_Fast,	// 1フレーム
		ewt_Max
	}


	// const
	public const bool debugFunc_f	= false;		// デバッグ追加機能付く：テスト評価用
	/// <summary>
	/// Both debug switches are const false. A const is copied into each use when that code is
	/// compiled, so turning a switch on takes a rebuild.
	/// </summary>
	public const bool debugBGM_f	= false;	// BGM テストプレイ時限定で最初から流す

	public const float VY_INIT_PS4 = 1.0f;
	public const float BLACKBELT_PS4_OFFSET_HEIGHT = 16;		// 16

	/// <summary>
	/// The literal equals 1 ÷ 31 (0.0322580645...).
	/// </summary>
	public const float UPDATE_TIME			= 0.0322580645f;	// 更新は ...fps
	public const bool SECRET_F = false;		// シークレットモード開始

	// 各タイムの設定 - add 2014/12/14
	public const int LOGO_TIME					= 150;			// ( 5秒 ) ロゴ表示時間
	/// <summary>
	/// These timings read as frames at 30 per second, matching FPS_NUM: 150 / 30 = 5, 450 / 30 = 15
	/// and 180 / 30 = 6, as the seconds in their comments state.
	/// </summary>
	public const int TITLE_TO_PROLOGUE_TIME		= 450;			// ( 15秒 ) タイトルからプロローグ移行時間
	public const int PROLOGUE_STAY_PAGE_TIME	= 180;			// ( 6秒 ) プロローグページ - staffRoll じゃない奴の切り替わり時間。

	// キー隠し
	public const int KEYBOARD_CONFIG_FIG_NO = 8;
	// SaveData Key の定義 add 2015/06/26
	public const string saveDtKeyStgClear = "KeyStgClear";
	public const string saveDtKeySvlClear = "KeySvlClear";
	public const int SAVE_DT_RELEASE_CHAR_NO = 4;
	public const int SAVE_DT_RELEASE_DUEL_CHAR_NO = 3;


	public const int PLAYERS				= 2;

	public const float MX					= 8.0f;

	/// <summary>
	/// 1.414 is the square root of 2 cut to three decimals; its square is 1.999396.
	/// </summary>
	public const float SQRT2				= 1.414f;  // 2の平方根
	/// <summary>
	/// Equals 1 / 1.414 to seven digits, the reciprocal of SQRT2. Scaling both axis speeds by it
	/// keeps a diagonal close to a straight move: 10 on each axis becomes 7.07, and √(7.07² +
	/// 7.07²) ≈ 10.
	/// </summary>
	public const float DEC_CONST_XZ			= 0.7072136f;  // 斜め移動時の スピードの均等化の定数

	public const float SPD_LADDER			= 45.0f; // -- add - 2015/04/16
	public const float LIFT_ADD_JUMP 		= 12.0f; // リフト上でのジャンプ時VY加算値
	public const int INPUT_FR_CRH_BAKUMA	= 5;
	public const int INPUT_FR_CRH_TENSATSU	= 6;
	public const int INPUT_FR_AWK_BAKUMA	= 7;
	public const int INPUT_FR_AWK_TENSATSU	= 8;
	public const float INPUT_LOWEST_RYUBI	= 26;
	public const int HIT_STOP_TIME			= 1;
	
	public const int WAIT_TIME_SCALE		= 15;
	public const int ST_GAUGE_SCALE			= 16;
	public const int ST_GAUGE_MIN			= 0;
	public const int ST_MAX = 128;		// スタミナの最大値 ... 元は192
	public const int PLAYER_NO				= 2;

	/// <summary>
	/// ST_MAX 128 divided by ST_GAUGE_SCALE 16 is also 8.
	/// </summary>
	public const int GAUGE_MAX = 8;		// 256 / 32
	public const int CREDIT_MAX				= 5;
	public const int CREDIT_MAX_2P			= 7;
	public const int CREDIT_MAX_2P_NETWORK	= 9;

	public const int DEAD_WAIT_NORMAL		= 40;
	public const int DEAD_WAIT_BRUNOV		= 124;	// これは後々調整が必要になるかも
	public const int MUTEKI_TIME_MAX		= 75;
	public const int CONTINUE_ONE_COUNT_TIME = 30;

	public const int BLACK_BELT_BLINK_TIME			= 20;	// 20 -> 5 かも add 2015/01/27
	public const int GAME_OVER_LIGHT_ON_TIME		= 120;
	public const int MISSION_CLEAR_WAIT_TIME			= 180;
	public const int MISSION_CLEAR_WAIT_TIME_ADD		= 60;	// ミッション成功の加算時間 (増やすかもしれないので別定数にしておく - 2015/01/13)
	public const int SURVIVAL_RESULT_WAIT_TIME			= 75;

	public const int INIT_HI_SCORE						= 20000;	// _U.initHiSaveDt に記載してる20000をここに定義

	public const int AWAKE_ATTACK_MUTEKI_TIME			= 45;		// 覚醒中 攻撃中の無敵時間

	/// <summary>
	/// 2 × 33 = 66, worked out when compiled, so changing PLAYERS also changes this speed.
	/// </summary>
	public const int PLAYER_SPEED				= PLAYERS * 33;
	public const float CAMERA_POS_CORRECT_SPD	= 0.75f;
	public const int EAP_DRAW_ADD_DATA_NO		= 10;	// エネミー描画差し替え設定用

	// 新規追加仕様用定数 - 追加 - 2014/06/08
	public const int FOOT_FREE				= 4;
	public const int PUNCH_A_TO_B_TIME		= 5;
	public const int RANGE_NORMAL_ATK_NEAR	= 28;   // 農奴2 - ロイ2 - 近距離攻撃 目視（通常攻撃 近距離）（判定無し）、攻撃待機（ひっぱ穴）、
	public const int RANGE_NORMAL_ATK_MID	= 64;   // 農奴2 - ロイ2 - 中距離攻撃 目視（通常攻撃 中距離）（判定無し）、攻撃待機（横バック攻撃）（投げモーション後）
	public const float RANGE_ITEM_CAUGHT_W_RATIO_M = 2.0f;
	public const float RANGE_ITEM_CAUGHT_W_RATIO_L = 1.0f;
	public const int SIZE_CHARACTER			= 64;	// キャラクターのアレの広さ 64x64
	/// <summary>
	/// The item sizes double at each step, 32, 64 and 128, and the middle one equals
	/// SIZE_CHARACTER.
	/// </summary>
	public const int SIZE_ITEM_NORMAL		= 32;
	public const int SIZE_ITEM_EXTRA		= 64;
	public const int SIZE_ITEM_BIGGEST		= 128;
	public const int RANGE_AI_ALLOW			= 16;

	public const int INCLUDE_BOX_MAX			= 8;	// 背景物(ドラム 木 岩)に保持させるステージアイテムの最大数
	public const int TG_CHECK_TIME_A			= 16;	// 押していると判定される時間（歩く用）
	public const int TG_CHECK_TIME_B			= 30;	// スライドする時間（ゲームオーバー時とか）
	public const int TG_CHECK_TIME_C			= 8;	// 押していると判定される時間
	public const int HITRECT_Z_SIZE_AT			= 2;	// HitRect - Attack Z軸
	public const int HITRECT_Z_SIZE_DM			= 2;	// HitRect - Damage Z軸

	// Screen - アーティクル更新により変更
	public const float SCALE_NUM			= 5.0f * 1;
	/// <summary>
	/// SCALE_NUM is a float, so the half is 2.5 with no integer truncation; MXSC below is 8 × 5 =
	/// 40.
	/// </summary>
	public const float SCALE_NUM_HF			= SCALE_NUM / 2;
	public const float MXSC					= MX * SCALE_NUM;

	/// <summary>
	/// 384 × 216 is 16:9, and multiplied by SCALE_NUM 5 it gives 1920 × 1080, the CAM_WIDTH and
	/// CAM_HEIGHT values.
	/// </summary>
	public const int CAM_MIN_SIZE_W			= 384;
	public const int CAM_MIN_SIZE_H			= 216;
	/// <summary>
	/// 216 − 184 = 32, and 32 × SCALE_NUM 5 = 160, the value of BLACKBELT_HEIGHT.
	/// </summary>
	public const int CAM_MIN_SIZE_H_NO_BLACK = 184;

	public const float SCREEN_MAX_WIDTH		= 1920.0f;
	/// <summary>
	/// Float arithmetic gives 1920 × 9 / 16 = 1080 exactly, equal to the int CAM_HEIGHT, which is a
	/// separate literal.
	/// </summary>
	public const float SCREEN_MAX_HEIGHT	= SCREEN_MAX_WIDTH * 9 / 16;	// 1080.0f;
	public const int CAM_HEIGHT				= 1080;
	public const int CAM_WIDTH				= 1920;
	/// <summary>
	/// Integer halves of 540 and 960; both sizes are even, so the division loses nothing.
	/// </summary>
	public const int CAM_HEIGHT_HF			= CAM_HEIGHT / 2;
	public const int CAM_WIDTH_HF			= CAM_WIDTH / 2;

	public const int BORDER_EAST_HIGHER_POS			= 7;
	public const int BORDER_EAST_LOWER_POS			= 6;

	// スプライトオフセット
	public const int SPRITE_OFFSET_HEIGHT		= 14;	// 2014/10/01 - キャラ画像のスプライトオフセット

	// 目視行動定数
	public const int AREA_LIMIT						= 80;
	/// <summary>
	/// 40 is half of AREA_LIMIT's 80 and the same number as MXSC, but it is a literal, not computed
	/// from either.
	/// </summary>
	public const int AREA_LIMIT2D					= 40;

	public const int LIMIT_OUT_ARROW_BLINK_TIME		= 15;

	public const int FPS_NUM		= 30;
	public const int BLACKBELT_HEIGHT		= 160;
	
	/// <summary>
	/// Each move has a VX and VY pair. FLY_VX_BAKUMA at 350 is the largest horizontal value, and
	/// FLY_VX_GRP_THROW at −140 is the only negative one, so it runs opposite to the rest under
	/// whatever sign convention the users apply.
	/// </summary>
	public const float FLY_VX_DEF			= 30;
	public const float FLY_VY_DEF			=  5;
	public const float FLY_VX_FINISH_A		= 30;   	// A: 秒速 [30] * 20;
	public const float FLY_VY_FINISH_A		=  7.5f;	// A: 秒速 [ 7.5] * 
	public const float FLY_VX_FINISH_B		= 50;		// B: 秒速 [40] * 20;
	public const float FLY_VY_FINISH_B		=  6.5f;	// B: 秒速 [6.5] * 
	public const float FLY_VX_FINISH_SP		=130;		// SP: 秒速[30] * 20;
	public const float FLY_VY_FINISH_SP		=  1.5f;	// SP: 秒速[ 1] * 
	public const float FLY_VX_TENSATU		=  5;
	public const float FLY_VY_TENSATU		= 12;
	public const float FLY_VX_BAKUMA		=350;
	public const float FLY_VY_BAKUMA		=  3;
	public const float FLY_VX_RYUBI			= 30;
	public const float FLY_VY_RYUBI			= 10;
	/// <summary>
	/// The _2P pairs hold the same numbers as their plain counterparts (5 and 12, 350 and 3, 30 and
	/// 10), so they stay equal only while edited together.
	/// </summary>
	public const float FLY_VX_TENSATU_2P	=  5;
	public const float FLY_VY_TENSATU_2P	= 12;
	public const float FLY_VX_BAKUMA_2P		=350;
	public const float FLY_VY_BAKUMA_2P		=  3;
	public const float FLY_VX_RYUBI_2P		= 30;
	public const float FLY_VY_RYUBI_2P		= 10;
	public const float FLY_VX_SOBUT			= 40;
	public const float FLY_VY_SOBUT			=  8;
	public const float FLY_VX_HEADBUTT		= 30;
	public const float FLY_VY_HEADBUTT		=  8;
	public const float FLY_VX_SPINHEAD		=200;	// 2015/01/28~ 後々30から変更
	public const float FLY_VY_SPINHEAD		= 10;	// 2015/01/28~ 後々 8から変更
	public const float FLY_VX_GRP_UKICK		= 25;
	public const float FLY_VY_GRP_UKICK		=  8.5f;
	public const float FLY_VX_GRP_THROW		=-140;	// 2015/01/28~ 後々50から変更
	public const float FLY_VY_GRP_THROW		=  3.5f;// 2015/01/28~ 後々12から変更16
	public const float FLY_VX_GEAR_SPIN		=250;	// 2015/03/10~ 後々はどう調整かわからん
	public const float FLY_VY_GEAR_SPIN		=  5;	// 2015/03/10~ 後々はどう調整かわからん
	/// <summary>
	/// VX is much smaller than VY in both box pairs: 0.75 against 27.5, and 1.25 against 29.5 for
	/// the item pair.
	/// </summary>
	public const float FLY_VX_FROM_BOX		=  0.75f;
	public const float FLY_VY_FROM_BOX		= 27.5f;
	public const float FLY_VX_FROM_BOX_ITEM	=  1.25f;
	public const float FLY_VY_FROM_BOX_ITEM	= 29.5f;
	public const float CO_VY_INIT			=  5;

	public const int GRASP_ATK_MAX			= 3;	// 標準掴み攻撃回数
	public const int GRASPED_FR				= 60;	// 掴まれ待機フレーム数　（いらない？）

	public const int PERSON_TOTAL_NO		= 50;		// プレイヤー＆エネミー総数
	public const int ITEM_TOTAL_NO			= 99;
	public const int ITEM_ISO_PATT_MAX		=  8;
	public const int ITEM_BOMB_EXPLOSION_DEF= 120;
	public const int ITEM_BOMB_TWINKLE_DEF	= 56;

	public const int SURVIVAL_BOSS_MAX		=  3;

	public const float ITEM_CO_GRAV			= 11.75f;	// 秒間80px相当

	// Box Enemy 関連
	public const float BOX_ENEMY_DEC_STAMINA	= 0.5f;	// 初期値 0.5f
	public const int BOX_ENEMY_MAX_STAMINA		= 50;	// 50ぐらいが妥当なのかな

	// エネミー骨格画像スポーン時差し替え用関連 - 2015/03/09 追加
	public const int CONCEALED_IPX_ROWPER	= 16;
	public const int CONCEALED_IPY_ROWPER	= 32;
	public const int CONCEALED_IPX_MASON	= 16;
	public const int CONCEALED_IPY_MASON	= 32;
	public const int CONCEALED_IPX_AYUMI	= 20;
	public const int CONCEALED_IPY_AYUMI	= 32;
	public const int CONCEALED_IPY_SONNY	= 8;		// 人間喧嘩島
	public const int CONCEALED_IPY_UNKNOWN	= 20;		// 人間喧嘩島
	public const int CONCEALED_IPX_OKADA	= 20;	// 屋根裏の散歩者（大）(カジノ)
	public const int CONCEALED_IPY_OKADA	= 20;	// 屋根裏の散歩者（小）（新劇影場）
	public const int CONCEALED_IPY_LINDA	= 24;	// 人間喧嘩島
	public const int CONCEALED_IPY_LINDA_J	= 10;	// 人間喧嘩島
	public const int GIMMICK_TOTAL_NO		= 16;	// ギミックの総数

	public const float SND_DEF_VOL_BGM 	= 60;
	public const float SND_DEF_VOL_SE 	= 50;

	// フェードイン・フェードアウト用
	public const int FADE_TIME_OUT = 8;		// フェードアウト
	/// <summary>
	/// FADE_TIME_OUT_LONG is five times FADE_TIME_OUT (5 × 8 = 40).
	/// </summary>
	public const int FADE_TIME_OUT_LONG = 40;		// フェードアウト長
	
	public const int FADE_TIME_IN = 15; 		// フェードイン
	public const int FADE_TIME_WAIT = 10;		// フェードイン前の待ち時間を設定
}

}
