using UnityEngine;

public class enemyAtkDt : ScriptableObject {

	private const int ENM_TYPE_NUM	= (int)Konst._K.enEnemyTypeNo.eet_ply - 1;		// Wil ～ Ex12
	private const int ENM_LV_NUM	= (int)Konst._K.enEnmLv.eel_MAX;
	private const int BRAIN_NUM		= (int)Konst._K.enEAPEnemyBrainType.eEAP_EBT_MAX;

	private const float NRM = (float)Konst._K.enEnmAtkDmType.eef_huttobi_Normal;
	private const float THR = (float)Konst._K.enEnmAtkDmType.eef_huttobi_Throw;
	private const float KBF = (float)Konst._K.enEnmAtkDmType.eef_Kubifuri;
	private const float KGM = (float)Konst._K.enEnmAtkDmType.eef_Kagami;
	private const float SP1 = (float)Konst._K.enEnmAtkDmType.eef_huttobi_Special1;
	private const float SP2 = (float)Konst._K.enEnmAtkDmType.eef_huttobi_Special2;
	private const float SP3 = (float)Konst._K.enEnmAtkDmType.eef_huttobi_Special3;
	private const float SP4 = (float)Konst._K.enEnmAtkDmType.eef_huttobi_Special4;
	private const float SP5 = (float)Konst._K.enEnmAtkDmType.eef_huttobi_Special5;

	// 敵の攻撃 [Konst._K.enEnmAtkPow, Konst._K.enEnmAtkDt(ダメージ量, 受けた側の反応 enEnmAtkDmType)] : 全タイプ・全Lv共通
	private static readonly float[,] atkDt = new float[,] {
		{ 8f, KBF }, { 10f, KBF }, { 12f, NRM },				// punchA, punchB, kick
		{ 16f, NRM }, { 16f, SP4 }, { 14f, NRM },				// ryubi, bakuma, tensatu
		{ 12f, NRM }, { 12f, KGM }, { 12f, NRM }, { 14f, NRM },	// jkick, headbutt (めまい攻撃), elbow, sobut
		{ 8f, SP3 }, { 10f, SP5 }, { 16f, THR },				// grpAtkA, grpAtkB, grpThrow
		{ 16f, SP2 }, { 16f, NRM }, { 16f, SP1 }				// spinhead, finA, finB
	};
	// プレイヤーが使う敵キャラの攻撃 (並びは atkDt と同じ)
	private static readonly int[,] playableAtkDt = new int[,] {
		{ 8, (int)KBF }, { 10, (int)KBF }, { 12, (int)NRM },
		{ 20, (int)NRM }, { 20, (int)SP4 }, { 18, (int)NRM },
		{ 14, (int)NRM }, { 14, (int)NRM }, { 16, (int)NRM }, { 16, (int)NRM },
		{ 8, (int)SP3 }, { 10, (int)SP5 }, { 16, (int)THR },
		{ 18, (int)SP2 }, { 20, (int)NRM }, { 20, (int)SP1 }
	};
	// ジャンプ [Konst._K.enEnmJumpType, Konst._K.enEnmJumpConst(初速Y, 重力, 速さX)]
	private static readonly float[,] jumpDt = new float[,] {
		{ 5f, 11.75f, 60f },		// JmpN
		{ 4f, 11.75f, 80f },		// Jmp1
		{ 3f, 11.75f, 100f },		// Jmp2
		{ 6f, 11.75f, 40f },		// Jmp3
		{ 5f, 11.75f, 60f },		// Jmp4
		{ 3f, 11.75f, 100f }		// Jmp5
	};

	// ダメージ量 [タイプ-1, Lv, Konst._K.enEnmAtkPow, Konst._K.enEnmAtkDt]
	public float[,,,] enmAtkDt = Funk._F.Rep( ENM_TYPE_NUM, ENM_LV_NUM, atkDt );
	public int[,,,] enmPlayableAtkDt = Funk._F.Rep( ENM_TYPE_NUM, ENM_LV_NUM, playableAtkDt );

	// 敵の攻撃で飛ばされる (速さX, 高さY) [Konst._K.enEnmAtkDmType]
	public float[,] enmFlyOrbitDt = new float[,] {
		{ 40f, 6f }, { 120f, 4f }, { 0f, 0f }, { 0f, 0f },				// huttobi_Normal, huttobi_Throw, Kagami, Kubifuri
		{ 50f, 6.5f }, { 200f, 10f }, { 60f, 7f }, { 350f, 3f },		// Special1 - 4
		{ 140f, 3.5f }, { 130f, 1.5f },									// Special5, 6
		{ 10f, 12f }, { 10f, 12f }, { 20f, 3f }, { 20f, 3f }, { 10f, 12f }, { 20f, 3f },				// SpVer1 - 6
		{ 150f, 2f }, { 150f, 2f }, { 150f, 2f }, { 150f, 2f }, { 150f, 2f }, { 150f, 2f },			// SpHor1 - 6
		{ 20f, 6f }, { 20f, 6f }, { 20f, 6f }, { 20f, 6f }, { 20f, 6f }, { 20f, 6f }					// SpAAt1 - 6
	};

	// ジャンプ [タイプ, 脳タイプ, Konst._K.enEnmJumpType, Konst._K.enEnmJumpConst]
	public float[,,,] enemyJumpConst = Funk._F.Rep( ENM_TYPE_NUM + 1, BRAIN_NUM, jumpDt );

	// 通常攻撃を受けた側の硬直追加フレーム [タイプ-1, Lv, enEnmNormalAtkMv(PA, PB, KA)]
	public int[,,] normalAtkDamageTimeDt = Funk._F.Rep( ENM_TYPE_NUM, ENM_LV_NUM, new int[] { 2, 2, 3 } );
	// 通常攻撃から次の行動に移れるまでのフレーム [タイプ-1, 脳タイプ, (punchA, punchB, kick)]
	public int[,,] normalAtkCancelTimeDt = Funk._F.Rep( ENM_TYPE_NUM, BRAIN_NUM, new int[] { 4, 4, 6 } );

	// ボスの攻撃力 (%) [Konst._K.enBossAtkPow]
	public int[] bossAtkMag = new int[] {
		100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200,
		210, 220, 230, 240, 250, 260, 270, 280, 290, 300
	};

	// 投げ (速さX, 高さY, 着地ダメージ) [投げタイプ]
	public float[,] enmThrowDt = new float[,] {
		{ 120f, 4f, 16f },
		{ 160f, 5f, 20f },
		{ 200f, 6f, 24f }
	};
	// アボ/コーディの投げタイプ [Lv]
	public int[] enmAboThrowType = new int[] { 0, 0, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
	public int[] enmKodThrowType = new int[] { 0, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };

	// ブルーノのつかみ連続攻撃 [Lv, (回数, 持ち上げダメージ, 蹴り上げダメージ, 短縮フレーム)]
	public int[,] enmBruThrowType = new int[,] {
		{ 3, 8, 12, 0 }, { 3, 10, 14, 0 }, { 4, 12, 16, 1 }, { 4, 12, 16, 1 },
		{ 4, 12, 16, 1 }, { 4, 12, 16, 1 }, { 4, 12, 16, 1 }, { 4, 12, 16, 1 },
		{ 4, 12, 16, 1 }, { 4, 12, 16, 1 }, { 4, 12, 16, 1 }, { 4, 12, 16, 1 },
		{ 4, 12, 16, 1 }, { 4, 12, 16, 1 }, { 4, 12, 16, 1 }, { 4, 12, 16, 1 }
	};
}
