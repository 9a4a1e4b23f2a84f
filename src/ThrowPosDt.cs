using UnityEngine;

public class ThrowPosDt : ScriptableObject {

	// アイテムの攻撃力 [Konst._K.enItemName, Konst._K.enItemAtkDt(bush, throw)] : 投げた人のタイプに関わらず同じ
	private static readonly int[,] itemAtkDt = new int[,] {
		{ 0, 0 },																		// NONE
		{ 8, 16 }, { 6, 12 },															// S_Knife, S_Boomerang
		{ 12, 24 }, { 16, 32 }, { 16, 32 },												// E_FireBottle, E_Dynamite, E_Grenade
		{ 8, 16 }, { 8, 16 }, { 10, 20 },												// M_Chain, M_Bat, M_MetalStick
		{ 12, 24 },																		// H_MetalPillar
		{ 10, 20 }, { 12, 24 }, { 14, 28 },												// L_Box, L_Drum, L_Rock
		{ 16, 32 }, { 10, 20 }, { 12, 24 }, { 14, 28 }, { 10, 20 }, { 10, 20 },			// X_Container, X_Box, X_Drum, X_Rock, X_Wood, X_Tire
		{ 2, 4 }, { 5, 10 }, { 6, 12 }, { 10, 20 }, { 14, 28 }, { 14, 28 }, { 8, 16 }		// C_Smoke, C_Shuriken, C_Knife, C_FireBottle, C_Dynamite, C_Grenade, C_Aura
	};

	// つかまれた人の位置 [Konst._K.enGraspedRelease, (つかんだ人の左端からの横, 縦)] : ドット単位
	private static readonly float[,] graspedPosDt = new float[,] {
		{ 24f, 0f },		// atA
		{ 24f, 0f },		// atB
		{ 16f, 8f },		// upk
		{ 28f, 0f },		// thr
		{ 24f, 0f },		// cnlF
		{ -16f, 0f },		// cnlB
		{ 24f, 0f },		// atC
		{ 16f, 8f },		// atD
		{ 24f, 0f },		// atE
		{ 24f, 0f }			// atF
	};

	// 投げたもの [投げた人の Konst._K.enEnemyTypeNo, Konst._K.enItemName, Konst._K.enItemAtkDt]
	public int[,,] itemAtk = Funk._F.Rep( (int)Konst._K.enEnemyTypeNo.eet_ply , itemAtkDt );

	// 投げられ相手の位置を取る
	public void GetGraspedPos( Konst._K.enEnemyTypeNo charType , Konst._K.enGraspedRelease release , ref float posW , ref float posH )
	{
		posW = graspedPosDt[ (int)release , 0 ];
		posH = graspedPosDt[ (int)release , 1 ];
	}
}
