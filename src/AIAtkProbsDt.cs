/*
 * Expands small per-input, per-distance weight tables into the enemy AI's attack-draw tables, with
 * a fresh array for each enemy field. NewPrb orders rows by brain type, then input, then distance.
 * It copies each weight into every facing and player-state column. It can also zero the spin
 * headbutt, or turn the groggy columns toward grasping. A table of frame waits before the next
 * draw is repeated per enemy type and brain type.
 */
using UnityEngine;

public class AIAtkProbsDt : ScriptableObject {

	// 列: 向き(ダッシュは追加抽選回数) * 6 + Konst._K.enEAPPlayerState
	private const int PST_NUM	= (int)Konst._K.enEAPPlayerState.eEAP_PST_MAX;
	/// <summary>
	/// There are two facing halves of PST_NUM columns each; NewPrb reads the player state as x %
	/// PST_NUM, so both halves get the same groggy rule.
	/// </summary>
	private const int COL_NUM	= 2 * PST_NUM;
	private const int BRAIN_NUM	= (int)Konst._K.enEAPEnemyBrainType.eEAP_EBT_MAX;
	private const int RANGE_NUM	= (int)Konst._K.enEAPEnemyDistRange.eEAP_EDR_MAX;

	// 入力の抽選の重み [Konst._K.enEAPEnemyInput, 距離(Near, Mid, Far)] : 近ければ攻撃、遠ければ入力なし(近づく)
	private static readonly int[,] atPrbDt = new int[,] {
		{ 3, 12, 1 },		// BH_stay
		{ 5, 0, 0 },		// BH_punch
		{ 3, 1, 0 },		// BH_kick
		{ 2, 0, 0 }, { 1, 0, 0 }, { 0, 1, 0 }, { 0, 1, 0 },		// BH_headbutt, elbow, sobut, jkick
		{ 1, 0, 0 }, { 0, 1, 0 }, { 1, 0, 0 }, { 0, 0, 0 },		// BH_tensatu, bakuma, ryubi, grasp
		{ 2, 4, 1 },		// IS_stay
		{ 6, 0, 0 },		// IS_punch
		{ 0, 1, 0 },		// IS_kick (投げ)
		{ 0, 0, 0 }, { 0, 0, 0 }, { 0, 0, 0 },					// IS_elbow, jkick, tensatu
		{ 2, 4, 1 },		// IM_stay
		{ 6, 0, 0 },		// IM_punch
		{ 0, 1, 0 },		// IM_kick (投げ)
		{ 0, 0, 0 }, { 0, 0, 0 }, { 0, 0, 0 },					// IM_elbow, jkick, tensatu
		{ 1, 2, 1 },		// IL_stay
		{ 3, 1, 0 }			// IL_punch
	};
	// 掴む敵がピヨったプレイヤー (列 eEAP_PST_groggy) に素手で向かう時の掴みの重み [距離] : 素手の攻撃はしない
	private static readonly int[] grgGraspPrbDt = new int[] { 8, 4, 0 };
	// ダッシュ攻撃中の追加入力の重み [入力(0 - 10), 距離]
	private static readonly int[,] dashPrbDt = new int[,] {
		{ 2, 3, 1 },
		{ 2, 1, 0 },
		{ 1, 0, 0 },
		{ 1, 0, 0 }, { 0, 0, 0 }, { 0, 0, 0 }, { 0, 1, 0 }, { 1, 0, 0 }, { 0, 1, 0 }, { 1, 0, 0 }, { 1, 0, 0 }	// 頭突き, -, -, 跳び蹴り, 天殺, 爆魔, 昇竜, 頭突き
	};
	// 次の抽選までのフレーム [Konst._K.enEAPDrawAdd, 乱数(EAP_DRAW_ADD_DATA_NO)]
	private static readonly int[,] drawAddDt = new int[,] {
		{ 2, 3, 4, 5, 6, 7, 8, 9, 10, 12 },			// AwakeDelay
		{ 8, 10, 12, 14, 16, 18, 20, 22, 24, 30 }		// NextDrawing
	};

	// 攻撃確率 [脳タイプ * 入力数 * 3 + 入力 * 3 + 距離, 列]
	public int[,] enmAtPrb01Wil = NewPrb( atPrbDt );
	public int[,] enmAtPrb02Row = NewPrb( atPrbDt );
	public int[,] enmAtPrb03Ldn = NewPrb( atPrbDt );
	public int[,] enmAtPrb04Ldm = NewPrb( atPrbDt );
	/// <summary>
	/// Passing true turns on NewPrb's groggy grasp rewrite, as it also does for enmAtPrb07Bru and
	/// enmAtPrb18Kdn.
	/// </summary>
	public int[,] enmAtPrb05Abo = NewPrb( atPrbDt, true );
	public int[,] enmAtPrb06Jef = NewPrb( atPrbDt );
	public int[,] enmAtPrb07Bru = NewPrb( atPrbDt, true );
	public int[,] enmAtPrb08Chi = NewPrb( atPrbDt );
	public int[,] enmAtPrb09Mas = NewPrb( atPrbDt, spinhead_f: false );
	public int[,] enmAtPrb10Cdy = NewPrb( atPrbDt );
	public int[,] enmAtPrb11Jak = NewPrb( atPrbDt );
	public int[,] enmAtPrb12Csy = NewPrb( atPrbDt );
	public int[,] enmAtPrb13Shn = NewPrb( atPrbDt );
	public int[,] enmAtPrb14Asd = NewPrb( atPrbDt );
	public int[,] enmAtPrb15Ymz = NewPrb( atPrbDt );
	public int[,] enmAtPrb16Sen = NewPrb( atPrbDt );
	public int[,] enmAtPrb17Aym = NewPrb( atPrbDt, spinhead_f: false );
	public int[,] enmAtPrb18Kdn = NewPrb( atPrbDt, true );
	public int[,] enmAtPrb21E03 = NewPrb( atPrbDt );
	public int[,] enmAtPrb22E04 = NewPrb( atPrbDt, spinhead_f: false );
	public int[,] enmAtPrb23E05 = NewPrb( atPrbDt, spinhead_f: false );
	public int[,] enmAtPrb24E06 = NewPrb( atPrbDt, spinhead_f: false );
	public int[,] enmAtPrb25E07 = NewPrb( atPrbDt, spinhead_f: false );
	/// <summary>
	/// Built from dashPrbDt's 11 inputs, so this table has far fewer rows than the attack tables
	/// built from 25 inputs.
	/// </summary>
	public int[,] enmAtPrbAboDash = NewPrb( dashPrbDt );
	public int[,] enmAtPrbEx05Dash = NewPrb( dashPrbDt );

	// 抽選の待ち [(タイプ-1) * 6 + 脳タイプ, Konst._K.enEAPDrawAdd, 乱数]
	public int[,,] enmAtPrbDrawAdd = Funk._F.Rep( ( (int)Konst._K.enEnemyTypeNo.eet_ply - 1 ) * BRAIN_NUM , drawAddDt );

	// 重みを 脳タイプ と 列 ぶん並べる
	// spinhead_f : 入力7 (BH_tensatu) のスピン頭突き (RefereeObj.SetAttackStateEnm) がアニメの終わりで終わる敵
	private static int[,] NewPrb( int[,] dt, bool grasp_f = false, bool spinhead_f = true )
	{
		int inputNum = dt.GetLength( 0 );
		int[,] r = new int[ BRAIN_NUM * inputNum * RANGE_NUM , COL_NUM ];
		for ( int y = 0; y < r.GetLength( 0 ); y++ )
			for ( int x = 0; x < COL_NUM; x++ )
			{
				// Every brain block comes out identical, because only range and input are decoded
				// from the row. Example with RANGE_NUM 3 and 25 inputs: y = 80 lies in brain block
				// 1 and gives input 1 (80 / 3 = 26, 26 % 25 = 1) and range 2 (80 % 3).
				int input = y / RANGE_NUM % inputNum;
				r[ y , x ] = dt[ input , y % RANGE_NUM ];
				// When spinhead_f is false, the BH_tensatu rows become 0 for every brain, range
				// and column.
				if ( !spinhead_f && input == (int)Konst._K.enEAPEnemyInput.eEAP_EI_BH_tensatu ) { r[ y , x ] = 0; }
				// This runs after the spin-headbutt rule, so in groggy columns its value wins. BH
				// inputs after BH_stay up to BH_grasp become 0, except BH_grasp itself, which
				// takes grgGraspPrbDt by range (8, 4, 0).
				if ( grasp_f && x % PST_NUM == (int)Konst._K.enEAPPlayerState.eEAP_PST_groggy &&
					input > (int)Konst._K.enEAPEnemyInput.eEAP_EI_BH_stay && input <= (int)Konst._K.enEAPEnemyInput.eEAP_EI_BH_grasp )
				{
					r[ y , x ] = input == (int)Konst._K.enEAPEnemyInput.eEAP_EI_BH_grasp ? grgGraspPrbDt[ y % RANGE_NUM ] : 0;
				}
			}
		return r;
	}
}
