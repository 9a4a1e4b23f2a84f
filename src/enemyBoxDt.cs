using UnityEngine;

public class enemyBoxDt : ScriptableObject {

	// 背景物の抽選(0 - 9)ごとの中身の組 [Konst._K.enIncludeBoxNo, Konst._K.enIncludeGroup] : どれも組0
	public int[,] boxGroupNo = new int[ (int)Konst._K.enIncludeBoxNo.includeBoxNoMAX , (int)Konst._K.enIncludeGroup.includeGroupMAX ];

	// 背景物の中身 [Konst._K.enIncludeBoxNo, 組, 中身(INCLUDE_BOX_MAX), Konst._K.enIncludeBoxProp(アイテム番号, 敵タイプ, 敵Lv)]
	// 00 は空、01 - 18 は敵タイプ(Wil - Kod)が Lv00 でひとり、19 はステージのアイテム 19 番が入っている
	public int[,,,] boxDt = NewBoxDt();

	private static int[,,,] NewBoxDt()
	{
		int[,,,] r = new int[ (int)Konst._K.enIncludeBoxNo.includeBoxNoMAX , 1 , Konst._K.INCLUDE_BOX_MAX , (int)Konst._K.enIncludeBoxProp.ibp_MAX ];
		for ( int b = 1; b <= (int)Konst._K.enEnemyTypeNo.eet_Kod; b++ )
		{
			r[ b , 0 , 0 , (int)Konst._K.enIncludeBoxProp.ibp_enmType ] = b;
		}
		r[ 19 , 0 , 0 , (int)Konst._K.enIncludeBoxProp.ibp_itemNo ] = 19;
		return r;
	}
}
