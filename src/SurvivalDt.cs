/*
 * Holds the tuning data for survival mode: growth constants for attack, stamina and enemy count,
 * an appear-limit type per entry, an order of stage types, boss sequences per stage and a table of
 * enemy status pairs. Everything is a constant or a field initializer on a ScriptableObject, so
 * callers index the arrays directly. The sizes line up: 7 normal boss rows match STAGE_MAX_NO, 1
 * last-stage row matches LAST_STAGE_MAX_NO, each boss row holds BOSS_MAX_NO entries, and the
 * appear-limit and status tables both have 30 entries.
 */
using UnityEngine;



public class SurvivalDt : ScriptableObject {

	//*****************************************************************************
	public const float ATK_INIT_MAG = 0.15f;		//初期設定値
	/// <summary>
	/// The step size equals the starting value ATK_INIT_MAG; both are 0.15.
	/// </summary>
	public const float ATK_INC_MAG = 0.15f;			//上昇値
	public const int ATK_INC_STG_NO = 2;			//(00)ステージ毎に加算
	public const float STM_INC_MAG = 0.1f;			//上昇値
	/// <summary>
	/// Stamina and enemy growth both step every 3 stages, while attack steps every 2.
	/// </summary>
	public const int STM_INC_STG_NO = 3;			//(00)ステージ毎に加算
	public const float STM_INC_MAG_MAX = 1.7f;		//最大値
	public const float STM_DEC_MAG = 0.6f;			//減少値
	public const int STM_MAX = 40;					//最大残機数
	//*****************************************************************************
	public const int ENM_INIT_NO = 2;				//初期エネミー出現数
	//*****************************************************************************
	public const int ENM_INC_STG_NO = 3;			//(00)ステージ毎に加算
	/// <summary>
	/// This caps the added enemy count and is separate from the starting count ENM_INIT_NO of 2.
	/// </summary>
	public const int ENM_INC_STG_MAX_NO = 5;		//最大加算値
	//*****************************************************************************

	//出現位置の規定
	private const Konst._K.enSurvivalAppearType appTp_A = Konst._K.enSurvivalAppearType.esa_TypeA;
	private const Konst._K.enSurvivalAppearType appTp_B = Konst._K.enSurvivalAppearType.esa_TypeB;
	private const Konst._K.enSurvivalAppearType appTp_C = Konst._K.enSurvivalAppearType.esa_TypeC;
	private const Konst._K.enSurvivalAppearType appTp_D = Konst._K.enSurvivalAppearType.esa_TypeD;
	private const Konst._K.enSurvivalAppearType appTp_E = Konst._K.enSurvivalAppearType.esa_TypeE;
	private const Konst._K.enSurvivalAppearType appTp_F = Konst._K.enSurvivalAppearType.esa_TypeF;

	/// <summary>
	/// There are 30 entries, in the order shown by the letter row above. Unlike the
	/// multidimensional tables, Unity serializes a one-dimensional enum array, so an existing asset
	/// keeps its saved values and editing this initializer affects only newly created instances.
	/// </summary>
	public Konst._K.enSurvivalAppearType[] svEnemyAppearLimitType = new Konst._K.enSurvivalAppearType[]
	{	//A     A     A     A     C     B     C     B     A     A     D     E     E     D     A     A     B     C     E     E     F     F     F     F     F     E     E     E     E     E
		appTp_A, appTp_A, appTp_A, appTp_A, appTp_C, appTp_B, appTp_C, appTp_B, appTp_A, appTp_A, appTp_D, appTp_E, appTp_E, appTp_D, appTp_A, appTp_A, appTp_B, appTp_C, appTp_E, appTp_E, appTp_F, appTp_F, appTp_F, appTp_F, appTp_F, appTp_E, appTp_E, appTp_E, appTp_E, appTp_E
	};

	//ボスが出現するステージの数
	public const int BOSS_MAX_NO = 3;
	//ステージの最大数
	public const int STAGE_MAX_NO = 7;
	//フロアの最大数
	public const int STAGE_FLOOR_NO = 5;


	//ステージ歯車の順番
	private const Konst._K.enSurvivalStageType ess0 = Konst._K.enSurvivalStageType.ess_0;
	private const Konst._K.enSurvivalStageType ess1 = Konst._K.enSurvivalStageType.ess_1;
	private const Konst._K.enSurvivalStageType ess3 = Konst._K.enSurvivalStageType.ess_3;
	private const Konst._K.enSurvivalStageType ess4 = Konst._K.enSurvivalStageType.ess_4;
	private const Konst._K.enSurvivalStageType ess6 = Konst._K.enSurvivalStageType.ess_6;
	private const Konst._K.enSurvivalStageType ess7 = Konst._K.enSurvivalStageType.ess_7;
	private const Konst._K.enSurvivalStageType ess8 = Konst._K.enSurvivalStageType.ess_8;
	/// <summary>
	/// There are eight aliases in all, one for each entry of svExtraStage; this class uses no other
	/// stage type.
	/// </summary>
	private const Konst._K.enSurvivalStageType ess9 = Konst._K.enSurvivalStageType.ess_9;

	//生きて帰れまテン水着ステージの最大数
	public const int LAST_STAGE_MAX_NO = 1;

	//ステージ区分け【ess0-スペシャル】【ess6-水着】【ess7-ロータイプス】【ess8-ハイ】【ess9-ミステス】【ess1-セイス】【ess3-ハルリ】【ess4-キンダン】
	public Konst._K.enSurvivalStageType[] svExtraStage = new Konst._K.enSurvivalStageType[]
	{ ess0, ess6, ess7, ess8, ess9, ess1, ess3, ess4 };

	//サバイバルのボス出現順
	public Konst._K.enEnemyTypeNo[,] svEnemyBossNormalSeq = new Konst._K.enEnemyTypeNo[,]
	{
		{Konst._K.enEnemyTypeNo.eet_Bru, Konst._K.enEnemyTypeNo.eet_Chi, Konst._K.enEnemyTypeNo.eet_Wil},//ess1(セイス)
		{Konst._K.enEnemyTypeNo.eet_Abo, Konst._K.enEnemyTypeNo.eet_Jef, Konst._K.enEnemyTypeNo.eet_LinM},//ess3(ハルリ)
		{Konst._K.enEnemyTypeNo.eet_Jak, Konst._K.enEnemyTypeNo.eet_Mas, Konst._K.enEnemyTypeNo.eet_Cod},//ess4(キンダン)
		{Konst._K.enEnemyTypeNo.eet_Kod, Konst._K.enEnemyTypeNo.eet_Ayu, Konst._K.enEnemyTypeNo.eet_Yam},//ess0(スペシャル)
		{Konst._K.enEnemyTypeNo.eet_Cas, Konst._K.enEnemyTypeNo.eet_Sha, Konst._K.enEnemyTypeNo.eet_Ash},//ess6(水着)
		{Konst._K.enEnemyTypeNo.eet_Ex03, Konst._K.enEnemyTypeNo.eet_Ex04, Konst._K.enEnemyTypeNo.eet_Ex05},//ess7(ロータイプス)
		{Konst._K.enEnemyTypeNo.eet_Ex06, Konst._K.enEnemyTypeNo.eet_Ex03, Konst._K.enEnemyTypeNo.eet_Abo},//ess8(ハイ)
	};
	/// <summary>
	/// This single ess9 row matches LAST_STAGE_MAX_NO = 1, and with the seven normal rows it covers
	/// all eight stage types of svExtraStage. By their comments, the normal rows run ess1, ess3,
	/// ess4, ess0, ess6, ess7, ess8, which is not the svExtraStage order, so positions in the two
	/// arrays do not line up. eet_Ex03 recurs here and in the ess7 and ess8 rows.
	/// </summary>
	public Konst._K.enEnemyTypeNo[,] svEnemyBossLastSeq = new Konst._K.enEnemyTypeNo[,]
	{//生きて帰れまテンのボスの出現順【ess9(ミステス)】
		{Konst._K.enEnemyTypeNo.eet_Ex07, Konst._K.enEnemyTypeNo.eet_Ex03, Konst._K.enEnemyTypeNo.eet_Ex06},//ess9(ミステス)
	};

	/// <summary>
	/// The shape is [30, 4, 2]: 30 rows of four two-value pairs. The first value of each row's
	/// first pair is 1.00. Rows 11, 12 and 20 to 29 hold {1.00, 128.00} in all four pairs, while
	/// other rows vary; for example, row 0 runs 1.00, 1.25, 2.50, 2.50 in its first values. Unity
	/// does not serialize this array, so every instance holds these values.
	/// </summary>
	public float[,,] svEnemyStatus = new float[,,]
	{
		{{ 1.00f, 25.00f }, { 1.25f, 40.00f }, { 2.50f, 60.00f }, { 2.50f, 40.00f }},
		{{ 1.00f, 25.00f }, { 1.25f, 40.00f }, { 2.50f, 60.00f }, { 2.50f, 40.00f }},
		{{ 1.00f, 25.00f }, { 1.25f, 40.00f }, { 2.75f, 50.00f }, { 2.50f, 40.00f }},
		{{ 1.00f, 25.00f }, { 1.25f, 40.00f }, { 2.25f, 70.00f }, { 2.50f, 40.00f }},
		{{ 1.00f, 35.00f }, { 1.25f, 50.00f }, { 4.50f, 80.00f }, { 3.50f, 80.00f }},
		{{ 1.00f, 30.00f }, { 1.50f, 45.00f }, { 2.00f, 50.00f }, { 3.00f, 60.00f }},
		{{ 1.00f, 35.00f }, { 1.50f, 50.00f }, { 3.50f, 80.00f }, { 3.50f, 80.00f }},
		{{ 1.00f, 30.00f }, { 1.50f, 45.00f }, { 2.30f, 50.00f }, { 3.00f, 60.00f }},
		{{ 1.00f, 25.00f }, { 1.50f, 40.00f }, { 2.50f, 60.00f }, { 2.50f, 40.00f }},
		{{ 1.00f, 25.00f }, { 1.50f, 40.00f }, { 2.50f, 60.00f }, { 2.50f, 40.00f }},
		{{ 1.00f, 50.00f }, { 1.75f, 75.00f }, { 3.75f, 75.00f }, { 3.75f, 75.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
		{{ 1.00f, 50.00f }, { 1.50f, 70.00f }, { 4.00f, 70.00f }, { 4.00f, 70.00f }},
		{{ 1.00f, 25.00f }, { 1.50f, 40.00f }, { 2.50f, 60.00f }, { 2.50f, 40.00f }},
		{{ 1.00f, 25.00f }, { 1.50f, 40.00f }, { 2.50f, 60.00f }, { 2.50f, 40.00f }},
		{{ 1.00f, 30.00f }, { 1.35f, 45.00f }, { 2.00f, 50.00f }, { 3.00f, 60.00f }},
		{{ 1.00f, 35.00f }, { 1.50f, 50.00f }, { 3.50f, 80.00f }, { 3.50f, 80.00f }},
		{{ 1.00f, 25.00f }, { 1.50f, 40.00f }, { 1.50f, 40.00f }, { 2.50f, 40.00f }},
		{{ 1.00f, 25.00f }, { 1.50f, 40.00f }, { 1.50f, 40.00f }, { 2.50f, 40.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
		{{ 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f, 128.00f }, { 1.00f,128.00f }},
	};
}
