/*
 * Holds fixed lookup tables for the game's characters and unlock rules as one Unity asset type
 * with no methods, so all of it is read by index from other code. The per-character tables use two
 * indexings. useEnemyLvMax, useMaskDt and useDuelBGMSt have 32 rows, where row 0 is a placeholder
 * and row 1 is the first character. saveDtKeyCharType, enemyObjName and enemyObjChildName have 30
 * entries that start at that same character, so row n of the first group matches entry n - 1 of
 * the second. playerPalDt has 20 character blocks, each of 12 rows by 3 palettes, with unused
 * slots filled by WhiteAll.
 */
using UnityEngine;
using Konst;
using enEnemyTypeNo = Konst._K.enEnemyTypeNo;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

/// <summary>
/// As a ScriptableObject subclass, Unity serializes its public one-dimensional arrays into each
/// asset, including useEnemyLvMax, which HideInInspector only hides. Once an asset exists, its
/// stored values load instead of these initializers. Unity does not serialize multidimensional
/// arrays, so those always come from this code. Each constant pair links a stage count to a
/// character number: 12 campaign stages with character 2, and 8 survival stages with character 4.
/// playableCharReleaseDtInStory has 12 rows and playableCharReleaseDtInSurvival has 8, the same as
/// those stage counts, and eet_non marks an empty slot.
/// </summary>
public class ePlayBaseDt : ScriptableObject
{
	// キャンペーンステージ数NO
	public const int STAGE_NO_STORY		= 12;
	// 上記のステージ数に達したとき開放されるキャラ番号
	public const int RELEASE_NO_STORY	= 2;
	// サバイバルステージ数NO
	public const int STAGE_NO_SURVIVAL	= 8;
	// 上記のステージ数に達したとき開放されるキャラ番号
	public const int RELEASE_NO_SURVIVAL= 4;
	
	// 使用敵のLv上限
	[HideInInspector]
	public int[] useEnemyLvMax = new int[] {0, 2,2,2,2,4,2,2,2,2,2,1,0,0,1,2,2,2,2,0,0,0,0,0,0,0,-1,-1,-1,-1,-1,0 };
	
	// セーブデータ用：PC・エネミーの表記取得用：02Row
	public string[] saveDtKeyCharType = new string[] {
		"01Wil","02Row","03Lin","04LinM","05Abo","06Jef","07Bru","08Chi","09Mas","10Cod","11Jak","12Cas","13Sha","14Ash","15Yam","16Soe","17Ayu","18Kod","19Ex01","20Ex02","21Ex03","22Ex04","23Ex05","24Ex06","25Ex07","26Ex08","27Ex09","28Ex10","29Ex11","30Ex12"
	};
	
	
	// サバイバルモードでキャンペーンモードで隠し解放があるかどうか
	public int[,] playableCharSecretReleaseInSurvival = new int[,] {
		{ 1, 6 },
		{ 1, 6 },
		{ 1, 6 },
		{ 1, 7 },
		{ 1, 8 },
	};
	
	
	// 隠しプレーヤーキャラがキャンペーンモードに登場するかどうか
	public enEnemyTypeNo[ , ] playableCharReleaseDtInStory = new enEnemyTypeNo[ , ] {
		{ enEnemyTypeNo.eet_Wil, enEnemyTypeNo.eet_non},
		{ enEnemyTypeNo.eet_Row, enEnemyTypeNo.eet_non},
		{ enEnemyTypeNo.eet_Lin, enEnemyTypeNo.eet_LinM},
		{ enEnemyTypeNo.eet_Mas, enEnemyTypeNo.eet_non},
		{ enEnemyTypeNo.eet_Cod, enEnemyTypeNo.eet_non},
		{ enEnemyTypeNo.eet_Abo, enEnemyTypeNo.eet_Bru},
		{ enEnemyTypeNo.eet_Chi, enEnemyTypeNo.eet_non},
		{ enEnemyTypeNo.eet_Jef, enEnemyTypeNo.eet_non},
		{ enEnemyTypeNo.eet_Soe, enEnemyTypeNo.eet_Yam},
		{ enEnemyTypeNo.eet_Kod, enEnemyTypeNo.eet_Ayu},
		{ enEnemyTypeNo.eet_Kod, enEnemyTypeNo.eet_non},
		{ enEnemyTypeNo.eet_Jak, enEnemyTypeNo.eet_Ash},
	};
	
	
	// プレイヤーキャラがサバイバルモードに登場するかどうか　
	public enEnemyTypeNo[ , ] playableCharReleaseDtInSurvival = new enEnemyTypeNo[ , ] {
		{ enEnemyTypeNo.eet_Bru, enEnemyTypeNo.eet_Chi, enEnemyTypeNo.eet_Wil, enEnemyTypeNo.eet_non},	// サバイバル時
		{ enEnemyTypeNo.eet_Abo, enEnemyTypeNo.eet_Jef, enEnemyTypeNo.eet_Lin, enEnemyTypeNo.eet_LinM},
		{ enEnemyTypeNo.eet_Jak, enEnemyTypeNo.eet_Mas, enEnemyTypeNo.eet_Cod, enEnemyTypeNo.eet_Row},
		{ enEnemyTypeNo.eet_Kod, enEnemyTypeNo.eet_Ayu, enEnemyTypeNo.eet_Yam, enEnemyTypeNo.eet_Soe},
		{ enEnemyTypeNo.eet_Cas, enEnemyTypeNo.eet_Sha, enEnemyTypeNo.eet_Ash, enEnemyTypeNo.eet_non},
		
		// ストーリー+サバイバルがどちらも解放されると解放されるサバイバルモードキャラ
		{ enEnemyTypeNo.eet_Ex03, enEnemyTypeNo.eet_Ex04, enEnemyTypeNo.eet_Ex05, enEnemyTypeNo.eet_non},
		
		{ enEnemyTypeNo.eet_Ex06, enEnemyTypeNo.eet_non, enEnemyTypeNo.eet_non, enEnemyTypeNo.eet_non},
		
		// キャンペーン最終面（FINAL2最終ボス）クリアでお祝いアイコンと共に解放される
		{ enEnemyTypeNo.eet_Ex07, enEnemyTypeNo.eet_non, enEnemyTypeNo.eet_non, enEnemyTypeNo.eet_non},
	};
	
	
	// プレーヤー、エネミーキャラがどのマスクを使うか
	public string[ , ] useMaskDt = new string[ , ] {
		{"Char/Sprite_player1M","Char/Sprite_player1M"},	// 00
		{"enemy01_williamsM","enemy01_williamsMZ"},			// 01	ウィリアム
		{"enemy02_rowperM","enemy02_rowperMZ"},				// 02	ロウパー
		{"enemy03_lindaM","enemy03_lindaM"},				// 03	リンダ
		{"enemy04_lindaMohiM","enemy04_lindaMohiMZ"},		// 04	リンダ・モーヒー
		{"enemy05_AboboM","enemy05_AboboMZ"},				// 05	アボボ
		{"enemy06_jeffM","enemy06_jeffM"},					// 06	ジェフ
		{"enemy07_brunoffM2","enemy07_brunoffMZ"},			// 07	ブルノフ
		{"enemy08_chinM","enemy08_chinMZ"},					// 08	チン
		{"enemy09_masonM","enemy09_masonMZ"},				// 09	メイソン
		{"enemy10_codym","enemy10_codymz"},					// 10	コーディー
		{"enemy11_jakeM","enemy11_jakeMZ"},					// 11	ジェイク
		{"enemy12_caseyM","enemy12_caseyM"},				// 12	ケーシー☆
		{"enemy13_shannonM","enemy13_shannonM"},			// 13	シャノン
		{"enemy14_ashidaM","enemy14_ashidaMZ"},				// 14	アシダ
		{"enemy15_yamazakiM","enemy15_yamazakiMZ"},			// 15	ヤマザキ
		{"enemy16_soenoM","enemy16_soenoMZ"},				// 16	ソエノ
		{"enemy17_ayumiM","enemy17_ayumiMZ"},				// 17	アユミ
		{"enemy18_kodaniM","enemy18_kodaniM"},				// 18	コダニ
		{"Char/Sprite_player1M","Char/Sprite_player1M"},	// 19	隠しキャラ
		{"Char/Sprite_player1M","Char/Sprite_player1M"},	// 20
		{"enemy21_Ex03M","enemy21_Ex03M"},					// 21
		{"enemy22_Ex04M","enemy22_Ex04M"},					// 22
		{"enemy23_Ex05M","enemy23_Ex05M"},					// 23
		{"enemy24_Ex06M","enemy24_Ex06M"},					// 24
		{"enemy25_Ex07M","enemy25_Ex07M"},					// 25
		{"Char/Sprite_player1M","Char/Sprite_player1M"},	// 26
		{"Char/Sprite_player1M","Char/Sprite_player1M"},	// 27
		{"Char/Sprite_player1M","Char/Sprite_player1M"},	// 28
		{"Char/Sprite_player1M","Char/Sprite_player1M"},	// 29
		{"Char/Sprite_player1M","Char/Sprite_player1M"},	// 30
		{"Char/Sprite_player1M","Char/Sprite_player1M"},	// 31
	};
	
	// 使用するオブジェクトの名前
	public string[] enemyObjName = new string[] {
		"Enemy01_Williams",
		"Enemy02_Rowper",
		"Enemy03_Linda",
		"Enemy04_LindaMohi",
		"Enemy05_Abobo",
		"Enemy06_Jeff",
		"Enemy07_Brunoff",
		"Enemy08_Chin",
		"Enemy09_Mason",
		"Enemy10_Cody 1",
		"Enemy11_Jake",
		"Enemy12_Casey",
		"Enemy13_Shannon",
		"Enemy14_Ashida",
		"Enemy15_Yamazaki",
		"Enemy16_Soeno",
		"Enemy17_Ayumi",
		"Enemy18_Kodani",
		"Enemy19_Ex01",
		"Enemy20_Ex02",
		"Enemy21_Ex03",
		"Enemy22_Ex04",
		"Enemy23_Ex05",
		"Enemy24_Ex06",
		"Enemy25_Ex07",
		"Enemy26_Ex08",
		"Enemy27_Ex09",
		"Enemy28_Ex10",
		"Enemy29_Ex11",
		"Enemy30_Ex12",
	};

	// 使用するオブジェクトの子オブジェクトの名前(取得用に使用している=使用ファイル名にはつかわない)
	public string[] enemyObjChildName = new string[] {
		"enemy01_williams_0",
		"enemy02_rowper_0",
		"enemy03_lindaN_0",
		"enemy04_lindaM_0",
		"enemy05_abobo_0",
		"enemy06_jeff_0",
		"enemy07_Brunoff_0",
		"enemy08_Chin_0",
		"enemy09_Mason_0",
		"enemy10_cody_0",
		"enemy11_jake_0", 
		"enemy12_casey_0",
		"enemy13_shannon_0",
		"enemy14_ashida_0",
		"enemy15_yamazaki_0",
		"enemy16_soeno_0",
		"enemy17_ayumi_0",
		"enemy18_kodani_0",
		"enemy19_Ex01",
		"enemy20_Ex02",
		"enemy21_Ex03",
		"enemy22_Ex04",
		"enemy23_Ex05",
		"enemy24_Ex06",
		"enemy25_Ex07",
		"enemy26_Ex08",
		"enemy27_Ex09",
		"enemy28_Ex10",
		"enemy29_Ex11",
		"enemy30_Ex12",
	};

	// プレイヤーキャラのパレットNo　「普通でずっと行く」
	public SpriteColorFX.SpriteColorRampPalettes[,,] playerPalDt = new SpriteColorFX.SpriteColorRampPalettes[,,] {
		{	// 00
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._01WilA1, Pal._01WilA2, Pal._01WilA3 },
			{ Pal._01WilB1, Pal._01WilB2, Pal._01WilB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._01WilA1, Pal._01WilZ2, Pal._01WilZ3 },
			{ Pal._01WilA1, Pal._01Wila2, Pal._01Wila3 },
			{ Pal._01WilB1, Pal._01Wilb2, Pal._01Wilb3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 01	ウィリアム
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._01WilA1, Pal._01WilA2, Pal._01WilA3 },
			{ Pal._01WilB1, Pal._01WilB2, Pal._01WilB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._01WilA1, Pal._01WilZ2, Pal._01WilZ3 },
			{ Pal._01WilA1, Pal._01Wila2, Pal._01Wila3 },
			{ Pal._01WilB1, Pal._01Wilb2, Pal._01Wilb3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 02	ロウパー
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._02RowA1, Pal._02RowA2, Pal._02RowA3 },
			{ Pal._02RowB1, Pal._02RowB2, Pal._02RowB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal._02RowZ2, Pal.WhiteAll },
			{ Pal._02RowA1, Pal._02Rowa2, Pal._02RowA3 },
			{ Pal._02RowB1, Pal._02Rowb2, Pal._02RowB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 03	リンダ
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._03LdnA1, Pal._03LdnA2, Pal._03LdnA3 },
			{ Pal._03LdnB1, Pal._03LdnB2, Pal._03LdnB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._03LdnZ1, Pal._03LdnZ2, Pal._03LdnZ3 },
			{ Pal._03Ldna1, Pal._03Ldna2, Pal._03Ldna3 },
			{ Pal._03Ldnb1, Pal._03Ldnb2, Pal._03Ldnb3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 04	リンダ・モーヒー
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._04LdmA1, Pal._04LdmA2, Pal._04LdmA3 },
			{ Pal._04LdmB1, Pal._04LdmB2, Pal._04LdmB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._04LdmA1, Pal._04LdmZ2, Pal._04LdmZ3 },
			{ Pal._04LdmA1, Pal._04Ldma2, Pal._04Ldma3 },
			{ Pal._04LdmB1, Pal._04Ldmb2, Pal._04Ldmb3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 05	アボボ
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._05AboA1, Pal._05AboA2, Pal._05AboA3 },
			{ Pal._05AboB1, Pal._05AboB2, Pal._05AboB3 },
			{ Pal._05AboC1, Pal._05AboC2, Pal._05AboC3 },
			{ Pal._05AboD1, Pal._05AboD2, Pal._05AboD3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal._05AboZ3 },
			{ Pal._05AboA1, Pal._05AboA2, Pal._05Aboa3 },
			{ Pal._05AboB1, Pal._05AboB2, Pal._05Abob3 },
			{ Pal._05AboC1, Pal._05AboC2, Pal._05Aboc3 },
			{ Pal._05AboD1, Pal._05AboD2, Pal._05Abod3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 06	ジェフ
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._06JffA1, Pal._06JffA2, Pal._06JffA3 },
			{ Pal._06JffB1, Pal._06JffB2, Pal._06JffB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal._06JffZ3 },
			{ Pal._06JffA1, Pal._06JffA2, Pal._06Jffa3 },
			{ Pal._06JffB1, Pal._06JffB2, Pal._06Jffb3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 07	ブルノフ
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._07BrnA1, Pal._07BrnA2, Pal._07BrnA3 },
			{ Pal._07BrnB1, Pal._07BrnB2, Pal._07BrnB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._07BrnZ1, Pal._07BrnA2, Pal._07BrnA3 },
			{ Pal._07Brna1, Pal._07BrnA2, Pal._07BrnA3 },
			{ Pal._07Brnb1, Pal._07BrnB2, Pal._07BrnB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 08	チン
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._08ChnA1, Pal._08ChnA2, Pal._08ChnA3 },
			{ Pal._08ChnB1, Pal._08ChnB2, Pal._08ChnB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._08ChnA1, Pal._08ChnZ2, Pal._08ChnA3 },
			{ Pal._08ChnA1, Pal._08Chna2, Pal._08ChnA3 },
			{ Pal._08ChnB1, Pal._08Chnb2, Pal._08ChnB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 09	メイソン
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._09MsnA1, Pal._09MsnA2, Pal._09MsnA3 },
			{ Pal._09MsnB1, Pal._09MsnB2, Pal._09MsnB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._09MsnA1, Pal._09MsnZ2, Pal._09MsnZ3 },
			{ Pal._09MsnA1, Pal._09Msna2, Pal._09Msna3 },
			{ Pal._09MsnB1, Pal._09Msnb2, Pal._09Msnb3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 10	コーディー
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._10CodA1, Pal._10CodA2, Pal._10CodA3 },
			{ Pal._10CodB1, Pal._10CodB2, Pal._10CodB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._10CodA1, Pal._10CodZ2, Pal._10CodZ3 },
			{ Pal._10CodA1, Pal._10Coda2, Pal._10Coda3 },
			{ Pal._10CodB1, Pal._10Codb2, Pal._10Codb3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 11	ジェイク
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._11JakA1, Pal._11JakA2, Pal._11JakA3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._11JakZ1, Pal._11JakZ2, Pal._11JakA3 },
			{ Pal._11Jaka1, Pal._11Jaka2, Pal._11JakA3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 12	ケーシー
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._12CasZ1, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 13	シャノン
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._13ShaZ1, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 14	アシダ
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._14AsdA1, Pal._14AsdA2, Pal._14AsdA3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._14AsdA1, Pal._14AsdA2, Pal._14AsdA3 },
			{ Pal._14Asha1, Pal._14AsdA2, Pal._14AsdA3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 15	ヤマザキ
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._15YmzA1, Pal._15YmzA2, Pal._15YmzA3 },
			{ Pal._15YmzB1, Pal._15YmzB2, Pal._15YmzB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._15YmzA1, Pal._15YmzZ2, Pal._15YmzA3 },
			{ Pal._15YmzA1, Pal._15Ymza2, Pal._15YmzA3 },
			{ Pal._15YmzB1, Pal._15Ymzb2, Pal._15YmzB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 16	ソエノ
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._16SenA1, Pal._16SenA2, Pal._16SenA3 },
			{ Pal._16SenB1, Pal._16SenB2, Pal._16SenB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._16SenA1, Pal._16SenZ2, Pal._16SenA3 },
			{ Pal._16SenA1, Pal._16Sena2, Pal._16SenA3 },
			{ Pal._16SenB1, Pal._16Senb2, Pal._16SenB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 17	アユミ
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._17AymA1, Pal._17AymA2, Pal._17AymA3 },
			{ Pal._17AymB1, Pal._17AymB2, Pal._17AymB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._17AymZ1, Pal._17AymA2, Pal._17AymA3 },
			{ Pal._17Ayma1, Pal._17AymA2, Pal._17AymA3 },
			{ Pal._17Aymb1, Pal._17AymB2, Pal._17AymB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 18	コダニ
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._18KdnA1, Pal._18KdnA2, Pal._18KdnA3 },
			{ Pal._18KdnB1, Pal._18KdnB2, Pal._18KdnB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._18KdnZ1, Pal._18KdnA2, Pal._18KdnA3 },
			{ Pal._18Kdna1, Pal._18KdnA2, Pal._18KdnA3 },
			{ Pal._18Kdnb1, Pal._18KdnB2, Pal._18KdnB3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
		{	// 19	隠しキャラ
			{ Pal._19BilZ1, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._20JimZ1, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._21SonZ1, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._22SeiZ1, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal._23RanZ1, Pal._23RanZ2, Pal.WhiteAll },
			{ Pal._24JimZ1, Pal._24JimZ2, Pal._24JimZ3 },
			{ Pal._25UnkZ1, Pal._25UnkZ2, Pal._25UnkZ3 },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
			{ Pal.WhiteAll, Pal.WhiteAll, Pal.WhiteAll },
		},
	};
	
	// どのデュエルBGMを使うか（秒数管理と一緒にする）
	public int[,] useDuelBGMSt = new int[,] {
		{  2,   0},	// 00
		{ 18,   9},	// 01	ウィリアム
		{  8,  14},	// 02	ロウパー
		{ 18,   6},	// 03	リンダ
		{ 10,  10},	// 04	リンダ・モーヒー
		{ 19,   0},	// 05	アボボ
		{  5,  12},	// 06	ジェフ
		{  5,   6},	// 07	ブルノフ
		{ 19,   9},	// 08	チン
		{  8,  11},	// 09	メイソン
		{  9,  14},	// 10	コーディー
		{  6,  15},	// 11	ジェイク
		{  7,   7},	// 12	ケーシー
		{  7,   7},	// 13	シャノン
		{  3,  16},	// 14	アシダ
		{ 12,   8},	// 15	ヤマザキ
		{ 10,  10},	// 16	ソエノ
		{ 12,   8},	// 17	アユミ
		{ 11,  13},	// 18	コダニ
		{  2,   0},	// 19	隠しキャラ
		{  2,   0},	// 20
		{ 38,   1},	// 21
		{ 19,   2},	// 22
		{ 11,   3},	// 23
		{  2,   4},	// 24
		{ 20,   5},	// 25
		{  2,   0},	// 26
		{  2,   0},	// 27
		{  2,   0},	// 28
		{  2,   0},	// 29
		{  2,   0},	// 30
		{  2,   0},	// 31
	};
}
