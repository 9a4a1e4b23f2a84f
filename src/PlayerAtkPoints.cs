using UnityEngine;

public class PlayerAtkPoints : ScriptableObject {

	// 攻撃力 [GetAttackPower の atkNo]
	//	punchA, punchB, kick, ryubi, bakuma, tensatu, jkick, headbutt, elbow, sobut, spinhead,
	//	finA, finB, finSp1, finSp2, grpAtkA, grpAtkB, grpUKick, grpThrow, itmDefV, itmDefH, itmDefL
	public int[] playerAtkPowerBilly = new int[] {
		8, 10, 12, 20, 20, 18, 14, 14, 16, 16, 18,
		20, 20, 32, 32, 8, 10, 12, 16, 14, 12, 12
	};
	public int[] playerAtkPowerJimmy = new int[] {
		7, 9, 14, 20, 22, 18, 16, 14, 16, 18, 18,
		20, 22, 32, 32, 8, 10, 14, 16, 14, 12, 12
	};

	// 得点 [Konst._K.enAtkToScore]
	//	punch, kick, headbutt, finA, finB, jkick, grpThrow, grpAtkB, elbow,
	//	sobut, spinhead, ryubi, tensatu, bakuma, grpUKick, grpAtkA, finSp1, finSp2
	public int[] playerAtkPoints = new int[] {
		100, 150, 200, 300, 300, 200, 300, 200, 200,
		250, 300, 300, 300, 300, 200, 150, 500, 500
	};

	// アイテムでの得点 [Konst._K.enItemName]
	//	NONE, S_Knife, S_Boomerang, E_FireBottle, E_Dynamite, E_Grenade, M_Chain, M_Bat, M_MetalStick,
	//	H_MetalPillar, L_Box, L_Drum, L_Rock, X_Container, X_Box, X_Drum, X_Rock, X_Wood, X_Tire,
	//	C_Smoke, C_Shuriken, C_Knife, C_FireBottle, C_Dynamite, C_Grenade, C_Aura
	public int[] playerAtkPointsItems = new int[] {
		100, 200, 200, 300, 300, 300, 200, 200, 200,
		300, 300, 300, 300, 300, 300, 300, 300, 300, 300,
		100, 200, 200, 300, 300, 300, 300
	};
}
