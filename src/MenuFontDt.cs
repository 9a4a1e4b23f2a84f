/*
 * Holds three lookup tables of integers for menu entries: a general menu table, an online menu
 * table and a game-exit table. Every row is six columns wide, and callers index a table as [row,
 * column]. The tables are plain field initializers on a ScriptableObject, with no code here that
 * reads or changes them.
 */
using UnityEngine;


public class MenuFontDt : ScriptableObject
{
	/// <summary>
	/// This table has 30 rows, and only the first three columns carry values; columns 3 to 5 are
	/// zero in every row. Rows 3 and 4 are identical, {10, 18, 23}. Unity does not serialize
	/// multidimensional arrays, so this initializer, not saved asset data, supplies the values.
	/// </summary>
	public int[,] menuFontNo = new int[,]
	{//enMenuNo									M_0___, M_1___, M_2___, M_3___, M_4___, M_5___
		{73, 120, 129, 0, 0, 0},
		{71, 118, 127, 0, 0, 0},
		{9, 17, 22, 0, 0, 0},
		{10, 18, 23, 0, 0, 0},
		{10, 18, 23, 0, 0, 0},
		{163, 167, 171, 0, 0, 0},
		{164, 168, 172, 0, 0, 0},
		{14, 20, 25, 0, 0, 0},
		{13, 19, 24, 0, 0, 0},
		{51, 53, 55, 0, 0, 0},
		{52, 54, 56, 0, 0, 0},
		{37, 40, 43, 0, 0, 0},
		{38, 41, 44, 0, 0, 0},
		{365, 366, 367, 0, 0, 0},
		{323, 324, 325, 0, 0, 0},
		{305, 306, 307, 0, 0, 0},
		{311, 312, 313, 0, 0, 0},
		{317, 318, 319, 0, 0, 0},
		{329, 330, 331, 0, 0, 0},
		{335, 336, 337, 0, 0, 0},
		{353, 354, 355, 0, 0, 0},
		{36, 39, 42, 0, 0, 0},
		{81, 83, 85, 0, 0, 0},
		{80, 82, 84, 0, 0, 0},
		{91, 92, 93, 0, 0, 0},
		{359, 360, 361, 0, 0, 0},
		{102, 103, 104, 0, 0, 0},
		{107, 108, 109, 0, 0, 0},
		{165, 169, 173, 0, 0, 0},
		{166, 170, 174, 0, 0, 0},
	};
	/// <summary>
	/// This table has 24 rows, named by their trailing comments. Start and LocalStr share {1, 1,
	/// 32}. LocalRR is the only row with non-zero values in columns 3 to 5.
	/// </summary>
	public int[,] onlineMenuFontNo = new int[,]
	{//enOnLn_MenuNo							Fnt_0__, Fnt_1__, Fnt_2__, ______, ______, ______
		{0, 0, 0, 0, 0, 0},			//enMn_OnLn_NowLoading
		{1, 1, 32, 0, 0, 0},		//enMn_OnLn_Start
		{2, 2, 2, 0, 0, 0},			//enMn_OnLn_Iryou
		{3, 3, 33, 0, 0, 0},		//enMn_OnLn_LvSerch
		{4, 4, 34, 0, 0, 0},		//enMn_OnLn_LvHp
		{5, 5, 35, 0, 0, 0},		//enMn_OnLn_LvStm
		{6, 6, 36, 0, 0, 0},		//enMn_OnLn_LvDmg
		{7, 7, 37, 0, 0, 0},		//enMn_OnLn_LvF
		{8, 8, 38, 0, 0, 0},		//enMn_OnLn_LvS
		{9, 9, 39, 0, 0, 0},		//enMn_OnLn_LvL
		{10, 10, 40, 0, 0, 0},		//enMn_OnLn_LvToal
		{11, 11, 41, 0, 0, 0},		//enMn_OnLn_LvRareNm
		{1, 1, 32, 0, 0, 0},		//enMn_OnLn_LocalStr
		{12, 12, 42, 0, 0, 0},		//enMn_OnLn_LocalR
		{12, 12, 42, 12, 12, 12},	//enMn_OnLn_LocalRR
		{13, 13, 43, 0, 0, 0},		//enMn_OnLn_LocalMax
		{15, 15, 44, 0, 0, 0},		//enMn_OnLn_LocalMrAnp
		{16, 16, 45, 0, 0, 0},		//enMn_OnLn_LocalSicpElf
		{23, 23, 46, 0, 0, 0},		//enMn_OnLn_LocalLocalMax0
		{24, 24, 47, 0, 0, 0},		//enMn_OnLn_LocalLocalMax1
		{31, 31, 48, 0, 0, 0},		//enMn_OnLn_LocalLocalMax2
		{25, 25, 49, 0, 0, 0},		//enMn_OnLn_LocalLocalGetNon
		{14, 14, 50, 0, 0, 0},		//enMn_OnLn_APUp
		{26, 26, 51, 0, 0, 0},		//enMn_OnLn_AttackS
	};
	/// <summary>
	/// There are three rows, and in each the first two columns match; for example, LvDown gives 3,
	/// 3, 6.
	/// </summary>
	public int[,] gameExitFontNo = new int[,]
	{//enGe_MenuNo			Fnt_0__, Fnt_1__, Fnt_2__, ______, ______, ______
		{0, 0, 1, 0, 0, 0},		//enGe_Back
		{3, 3, 6, 0, 0, 0},		//enGe_LvDown
		{4, 4, 7, 0, 0, 0},		//enGe_Attack
	};
}
