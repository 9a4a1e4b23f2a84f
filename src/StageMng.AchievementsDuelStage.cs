/*
 * Holds the stage manager's nested data types and enums, syncs saved story and survival progress
 * to Steam achievements, and swaps the duel background sprite. SetAchievement reads the clear keys
 * from SecuredPlayerPrefs into achvDt, then SetAchievementForSteam unlocks every achievement whose
 * threshold or flag is met, each through SetAchievementFromClient. SetDataClear goes the other
 * way: it deletes the same keys, requests the title scene, zeroes achvDt and, when steamDtClear_f
 * is set, SetClearAchievement wipes the Steam stats and achievements. The nineteen storyClear
 * slots must keep the same index order in the read, unlock and clear code.
 */
using UnityEngine;
using Konst; 		// 定数


public partial class StageMng : MonoBehaviour {

	// プロパティ下チップ情報
	public class mapChipProp {
		// チップ高さ
		public	int		height				= 0 ;

		// 壁にぶつかるかどうか
		public	bool	beam_f				= false ;
		// 穴の境目
		public	bool	edge_f				= false ;
		// 梯子
		public	bool	ladder_f			= false ;
		public	int		ladderNo			= 0 ;

		// 死亡
		public	bool	death_f				= false ;
		// 着水
		public	bool	splash_f			= false ;
		
		// ギミック
		public	int		gimmickNo			= 0 ;

	}

	// ギミック
	public class mapGimmickDt {
		// 場所・配列値
		public int posArrX = 0;
		/// <summary>
		/// Grid array indices of the gimmick's position, paired with widArr for its width in array
		/// cells.
		/// </summary>
		public int posArrZ = 0;
		// 横幅
		public int widArr = 0;

		// 軸を動かす
		public bool gearSpinning_f = false;
		// コンベア
		public bool cnvMinus_f = false;
		public float cnvSpeed = 0f;
		// リフト
		public float liftHeight = 0f;
		public bool doorOpenFull_f = false;

		// 復活地点
		public bool recoverPointThru_f = false;

		// ギミック専用
		public bool liftDown_f = false;
		public float liftSpeed = 0f;
		public float liftLowest = 0f;

		// 積荷リフト
		public float liftPosX = 0f;

		// 船
		public bool shipWait_f = false;
		public bool shipStart_f = false;

		// 出現床
		public bool vanishFloorAppear_f = false;
	}


	// プレイヤー用マップチップ
	class PlayerMapChipDt{
		/// <summary>
		/// Array indices of the player's map chip together with which person stands on it.
		/// </summary>
		public int arrX;								// 配列No
		public int arrZ;
		public int personID;							// 人No
	}

	// ステージ端の配列No取得用　
	public class mapStageArea{
		/// <summary>
		/// Holds four index limits of the stage edge together with the arrow and limit-check kinds
		/// taken from the Konst enums.
		/// </summary>
		public bool clear_f = false;
		public int limU = 0;
		public int limD = 0;
		public int limR = 0;
		public int limL = 0;

		public Konst._K.enLimitArrowType		arrowType;
		public Konst._K.enLimitCheckType		limitCheckType;
	}

	// 決め打ち出現データ
	public class EnemyStgDt{
		/// <summary>
		/// Per-entry spawn record for fixed enemy placement; the counters and flags default to zero
		/// and false until set.
		/// </summary>
		public int areaNo				= 0;
		public int areaInNo				= 0;

		public int nextChNo				= 0;

		public int waitChNo				= 0;
		public int enemyNo				= 0;			// エネミーの種類

		public bool only2P_f			= false;
		public bool onlyLocal_f			= false;

		public bool dead_f				= false;
		public bool deadWait_f			= false;
		public int togetherChNo			= 0;

	}

	// 遠景位置データ
	public class mapFarPosDt{
		/// <summary>
		/// Array positions used for the distant view, one set for the left limit and one for the
		/// right.
		/// </summary>
		public int limitLArr;
		public int posLDArrX;
		public int posLDArrZ;
		public int posLCArrX;
		public int posLCArrZ;
		public int posLSArrX;
		public int posLSArrZ;
		public int limitRArr;
		public int posRDArrX;
		public int posRDArrZ;
		public int posRCArrX;
		public int posRCArrZ;
		public int posRSArrX;
		public int posRSArrZ;
	}



	/// <summary>
	/// Removes the saved story, survival and per-clear keys, saves once, requests the title scene
	/// and resets achvDt. When steamDtClear_f is true it also resets the Steam side through
	/// SetClearAchievement.
	/// </summary>
	private void SetDataClear() {

		// The -1 default makes a missing key read as -1, so DeleteKey runs only when a
		// non-negative value is stored.
		int no = SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", -1);
		if (no >= 0) { SecuredPlayerPrefs.DeleteKey("saveDtKeyStgClear"); }

		no = SecuredPlayerPrefs.GetInt("saveDtKeySvlClear", -1);
		if (no >= 0) { SecuredPlayerPrefs.DeleteKey("saveDtKeySvlClear"); }

		// Runs between the integer-checked deletions and the HasKey-guarded list below.
		SetDeleteKeyConfig ();

		no = SecuredPlayerPrefs.GetInt ("saveDtKeySvlClear", -1);	
		if (no >= 0) { SecuredPlayerPrefs.DeleteKey("saveDtKeySvlClear"); }
		
		// Each DeleteKey is guarded by HasKey, so absent keys are skipped. The list matches the
		// keys SetAchievement reads, so after this pass SetAchievement would yield -1 progress and
		// all-false flags.
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear"				))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear"				);
		if (SecuredPlayerPrefs.HasKey("saveDtKeySurvivalFloor"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeySurvivalFloor"			);

		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear01Wil"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear01Wil"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear02Row"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear02Row"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear03Lin"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear03Lin"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear05Abo"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear05Abo"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear06Jef"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear06Jef"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear07Bru"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear07Bru"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear08Chi"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear08Chi"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear09Mas"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear09Mas"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear10Cod"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear10Cod"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear11Jak"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear11Jak"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear12Okd"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear12Okd"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear14Ash"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear14Ash"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear15Yam"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear15Yam"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear16Soe"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear16Soe"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear17Ayu"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear17Ayu"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear18Kod"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear18Kod"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear19Sei"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear19Sei"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear20Ran"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear20Ran"			);
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear21Unk"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClear21Unk"			);

		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClearAll"			))	SecuredPlayerPrefs.DeleteKey ("saveDtKeyStgClearAll"			);

		// Called once, after every deletion, so they are all written together.
		SecuredPlayerPrefs.Save();


		// The scene change is only requested here; the lines below still run in this call before
		// it takes effect.
		Application.LoadLevel ("Scene00-Title");

		// Reset to 0, whereas SetAchievement uses -1 for a missing key; both stay below every
		// threshold in SetAchievementForSteam, so neither value unlocks anything.
		achvDt.storyProgress = 0;
		achvDt.survivalFloor = 0;
		// A fresh all-false array of the same length SetAchievement uses, so indices 0 to 18 stay
		// valid.
		achvDt.storyClear = new bool[19];
		achvDt.storyClearAll = false;

		// The Steam reset happens only when this flag is set; otherwise only local data is
		// cleared.
		if (steamDtClear_f == true) {
			SetClearAchievement ();
		}
	}


	/// <summary>
	/// In-memory copy of saved progress. storyProgress and survivalFloor are -1 when their key is
	/// absent, storyClear holds one flag per story clear key, and storyClearAll mirrors the
	/// all-clear key.
	/// </summary>
	[System.Serializable]
	public struct AchievementDt {
		public int storyProgress;
		public int survivalFloor;

		public bool[] storyClear;

		public bool storyClearAll;
	}


	/// <summary>
	/// Rebuilds achvDt from SecuredPlayerPrefs and then pushes it to Steam. Any missing key leaves
	/// its default: -1 for the two counters, false for every flag.
	/// </summary>
	private void SetAchievement() {

		achvDt.storyProgress = -1;
		// The HasKey check keeps the -1 set above when nothing is stored.
		if (SecuredPlayerPrefs.HasKey("saveDtKeyStgClear")) {
			achvDt.storyProgress = SecuredPlayerPrefs.GetInt ("saveDtKeyStgClear", -1);
		}

		achvDt.survivalFloor = -1;
		if (SecuredPlayerPrefs.HasKey("saveDtKeySurvivalFloor")) {
			achvDt.survivalFloor = SecuredPlayerPrefs.GetInt ("saveDtKeySurvivalFloor", -1);
		}


		// Index order follows the key list, not the number in the key. The numbers skip 04 and 13,
		// so "saveDtKeyStgClear05Abo" lands in slot 3 and "saveDtKeyStgClear21Unk" in slot 18.
		achvDt.storyClear = new bool[19];

		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear01Wil"		)) achvDt.storyClear [ 0] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear01Wil"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear02Row"		)) achvDt.storyClear [ 1] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear02Row"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear03Lin"		)) achvDt.storyClear [ 2] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear03Lin"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear05Abo"		)) achvDt.storyClear [ 3] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear05Abo"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear06Jef"		)) achvDt.storyClear [ 4] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear06Jef"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear07Bru"		)) achvDt.storyClear [ 5] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear07Bru"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear08Chi"		)) achvDt.storyClear [ 6] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear08Chi"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear09Mas"		)) achvDt.storyClear [ 7] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear09Mas"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear10Cod"		)) achvDt.storyClear [ 8] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear10Cod"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear11Jak"		)) achvDt.storyClear [ 9] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear11Jak"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear12Okd"		)) achvDt.storyClear [10] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear12Okd"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear14Ash"		)) achvDt.storyClear [11] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear14Ash"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear15Yam"		)) achvDt.storyClear [12] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear15Yam"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear16Soe"		)) achvDt.storyClear [13] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear16Soe"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear17Ayu"		)) achvDt.storyClear [14] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear17Ayu"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear18Kod"		)) achvDt.storyClear [15] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear18Kod"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear19Sei"		)) achvDt.storyClear [16] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear19Sei"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear20Ran"		)) achvDt.storyClear [17] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear20Ran"		, false);
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClear21Unk"		)) achvDt.storyClear [18] = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClear21Unk"		, false);

		// storyClearAll is assigned only when its key exists, so a missing key keeps whatever
		// value achvDt already held.
		if (SecuredPlayerPrefs.HasKey ("saveDtKeyStgClearAll"			)) achvDt.storyClearAll   = SecuredPlayerPrefs.GetBool ("saveDtKeyStgClearAll"			, false);

		// Must run after storyClear is allocated, because SetAchievementForSteam indexes slots 0
		// to 18 directly.
		SetAchievementForSteam ();

	}


	/// <summary>
	/// Does nothing unless Steam is initialized. Each check stands alone, so every tier at or below
	/// a value is set. For example, storyProgress 9 sets STORY_M6 and STORY_M8 but not CL_LEE
	/// (needs 12), and survivalFloor 35 sets SV_010F, SV_020F and SV_030F. A value of -1 sets none
	/// of them.
	/// </summary>
	private void SetAchievementForSteam() {

		if (SteamManager.Initialized == true) {
			if (achvDt.storyProgress >= 6) SetAchievementFromClient ("ACHIEVEMENT_STORY_M6");
			if (achvDt.storyProgress >= 8) SetAchievementFromClient ("ACHIEVEMENT_STORY_M8");
			if (achvDt.storyProgress >=12) SetAchievementFromClient ("ACHIEVEMENT_CL_LEE");
			if (achvDt.survivalFloor >= 10) SetAchievementFromClient ("ACHIEVEMENT_SV_010F");
			if (achvDt.survivalFloor >= 20) SetAchievementFromClient ("ACHIEVEMENT_SV_020F");
			if (achvDt.survivalFloor >= 30) SetAchievementFromClient ("ACHIEVEMENT_SV_030F");
			if (achvDt.survivalFloor >= 40) SetAchievementFromClient ("ACHIEVEMENT_SV_040F");
			if (achvDt.survivalFloor >= 50) SetAchievementFromClient ("ACHIEVEMENT_SV_050F");
			if (achvDt.survivalFloor >= 100) SetAchievementFromClient ("ACHIEVEMENT_SV_100F");
			// Slots map one to one onto the CL_ achievements in the same order as the keys read in
			// SetAchievement.
			if (achvDt.storyClear[0] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_WIL");
			if (achvDt.storyClear[1] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_ROW");
			if (achvDt.storyClear[2] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_LIN");
			if (achvDt.storyClear[3] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_ABO");
			if (achvDt.storyClear[4] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_JEF");
			if (achvDt.storyClear[5] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_BRU");
			if (achvDt.storyClear[6] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_CHI");
			if (achvDt.storyClear[7] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_MAS");
			if (achvDt.storyClear[8] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_COD");
			if (achvDt.storyClear[9] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_JAK");
			if (achvDt.storyClear[10] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_OKD");
			if (achvDt.storyClear[11] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_ASH");
			if (achvDt.storyClear[12] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_YAM");
			if (achvDt.storyClear[13] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_SOE");
			if (achvDt.storyClear[14] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_AYU");
			if (achvDt.storyClear[15] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_KOD");
			if (achvDt.storyClear[16] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_SEI");
			if (achvDt.storyClear[17] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_RAN");
			if (achvDt.storyClear[18] == true) SetAchievementFromClient ("ACHIEVEMENT_CL_UNK");
			if (achvDt.storyClearAll == true) SetAchievementFromClient ("ACHIEVEMENT_CL_ALL");
		}

	}


	/// <summary>
	/// Marks one achievement through SteamUserStats and then calls StoreStats so the change is
	/// sent; both return values are discarded. It also raises debugOngui each time it runs while
	/// Steam is initialized.
	/// </summary>
	private void SetAchievementFromClient(string str) {
		if (SteamManager.Initialized == true) {
			debugOngui = true;
			bool achv = false;

			// getter is overwritten by StoreStats on the next line, so only the store result is
			// kept, and it is not checked.
			bool getter = Steamworks.SteamUserStats.SetAchievement (str);
			getter = Steamworks.SteamUserStats.StoreStats ();
		}
	}

	/// <summary>
	/// Clears one achievement only when GetAchievement returns true for that name. The unlocked
	/// state written to achv is not checked, so a known achievement is cleared whether or not it
	/// was unlocked, then StoreStats is called.
	/// </summary>
	private void SetClearAchievementFromClient(string str) {
		if (SteamManager.Initialized == true) {
			bool achv = false;

			if (Steamworks.SteamUserStats.GetAchievement (str, out achv) == true) {
				bool getter = Steamworks.SteamUserStats.ClearAchievement (str);
				getter = Steamworks.SteamUserStats.StoreStats ();
			}
		}
	}


	/// <summary>
	/// Maps true to 1 and false to 0.
	/// </summary>
	private int SetChangeBoolToInt(bool dt) {
		int ans = 0;
		if (dt == true)	ans = 1;
		return ans;
	}

	/// <summary>
	/// Resets Steam stats with achievements, zeroes each named stat, then clears each achievement
	/// one by one. The stat calls here run without an Initialized check; only the per-achievement
	/// helper has one.
	/// </summary>
	private void SetClearAchievement() {
		// 環境設定をリセットするときに、Steamのクリア実績データもリセットする

		Steamworks.SteamUserStats.ResetAllStats (true);				// true:実績解除も消す

		// retflag is overwritten on every line, so only the last SetStat result remains, and it is
		// not read.
		bool retflag = Steamworks.SteamUserStats.SetStat ("stat_Story", 						0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_SurvivalFloor", 						0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear01Wil",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear02Row", 		 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear03Lin",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear05Abo",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear06Jef",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear07Bru",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear08Chi",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear09Mas",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear10Cod",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear11Jak",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear12Cas",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear14Ash",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear15Yam",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear16Soe",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear17Ayu",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear18Kod",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear20Sei",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear21Ran",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_Clear23Unk",		 	 				0);
		retflag = Steamworks.SteamUserStats.SetStat ("stat_ClearAll",		 	 				0);

		// Each call does its own StoreStats, so this list sends one store per achievement name.
		SetClearAchievementFromClient ("ACHIEVEMENT_STORY_M6");
		SetClearAchievementFromClient ("ACHIEVEMENT_STORY_M8");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_LEE");
		SetClearAchievementFromClient ("ACHIEVEMENT_SV_010F");
		SetClearAchievementFromClient ("ACHIEVEMENT_SV_020F");
		SetClearAchievementFromClient ("ACHIEVEMENT_SV_030F");
		SetClearAchievementFromClient ("ACHIEVEMENT_SV_040F");
		SetClearAchievementFromClient ("ACHIEVEMENT_SV_050F");
		SetClearAchievementFromClient ("ACHIEVEMENT_SV_100F");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_WIL");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_ROW");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_LIN");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_ABO");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_JEF");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_BRU");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_CHI");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_MAS");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_COD");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_JAK");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_OKD");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_ASH");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_YAM");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_SOE");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_AYU");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_KOD");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_SEI");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_RAN");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_UNK");
		SetClearAchievementFromClient ("ACHIEVEMENT_CL_ALL");
	}

	// デュエルステージの背景画像を差し替える
	private void SetDuelStage(int duelStgNo) {
		string spritePath = "DuelStage/m99_DuelSt";
		// 0 returns before any lookup, so the current background stays.
		if (duelStgNo == 0) return;

		// Numbers above 9 are appended as they are; 1 to 9 get a leading zero to form two digits.
		if (duelStgNo > 9)	spritePath += duelStgNo.ToString();
		else				spritePath = spritePath + "0" + duelStgNo.ToString();

		GameObject.Find ("Stage/m0_Duel").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(spritePath);
	}


	/// <summary>
	/// Online pause state. It matches PauseDt except that it has disConnect_f and uses the online
	/// pause modes, and it has no pause2P_f.
	/// </summary>
	public struct OnlinePauseDt {
		public bool pausing_f;
		public bool paused_f;
		public bool pausable_f;
		public enOnlinePauseMode mode;
		public bool inputStartPushing_f;
		public bool pausedInput_f;
		public bool goTitle_f;
		public bool disConnect_f;
	}

	public struct PauseDt {
		public bool pausing_f;
		public bool paused_f;
		public bool pausable_f;
		public bool pause2P_f;
		public enPauseMode mode;
		public bool inputStartPushing_f;
		public bool pausedInput_f;
		public bool goTitle_f;
	}

	/// <summary>
	/// Serializable so Unity can store and show it as a field; it holds speeds, frame counts and
	/// animation index and frame.
	/// </summary>
	[System.Serializable]
	public struct SceneHeriM2Dt {
		public float upSpeed;
		public int frHover;
		public int hoverShiftTimes;
		public int frPropeller;
		public int frStand;
		public int frEmbarkation;
		public int frWaitFlight;
		public int frWaitGameClear;
		public int animeIndex;
		public int animeFr;
	}

	[System.Serializable]
	public struct SceneHeriM8Dt {
		public float upSpeed;
		public int frHover;
		public int hoverShiftTimes;
		public int frPropeller;
		public int frWaitJumpToHeri;
		public int posJumpToHeriX;
		public int posJumpToHeriY;
		public float spdJumpToHeriX;
		public float spdJumpToHeriY;
		public int frWaitInToHeri;
		public int frWaitFlight;
		public int frWaitGameClear;
		public int animeIndex;
		public int animeFr;
	}

	[System.Serializable]
	public struct SceneSnatchDt {
		public float walkBackSpeed;
		public int frWalkAnime;
		public int frWaitPunch;
		public int frPunch1;
		public int frPunch2;
		public int frHold1;
		public int frHold2;
		public int frFadeOut;
		public int animeIndex;
		public int animeFr;
		public int timeCountStartToBackWalk;
		public int walkSETimes_c;
		public bool fin_f;
	}

	[System.Serializable]
	public struct SceneVillaDt {
		public float walkSpeed;
		public float fallSpeed;
		public int terminalPosX;
		public int frWaitWalk;
		public int frWalkAnime;
		public int frWaitThumbDown;
		public int frThumbDown1;
		public int frThumbDown2;
		public int frThumbDown3;
		public int frThumbDown4;
		public int frThumbDown5;
		public int frWaitHoleOpen;
		public int frWaitFall;
		public int frFadeOut;
		public int animeIndex;
		public int animeFr;
		public int timeCountStartToFall;
	}

	/// <summary>
	/// edm_MAX comes after the four real modes, so its value is 4.
	/// </summary>
	enum enDuelCharMode {
		edm_Init,
		edm_Select,
		edm_Decide,
		edm_Next,
		edm_MAX,
	}

	public enum enDuelResultMode {
		erm_continue,
		erm_exitGame,
		erm_onNextDuleWait,
		erm_onFindNextDuel,
		erm_onNotFindDuelMember,
	}

	enum enOnlineMode {
		edm_Init,
		edm_Coop,
		edm_Versus,
		edm_Next,
		edm_MAX,
	}

	public enum enOnlinePauseConfirm {
		eopc_yes,
		eopc_no,
	}

	public enum enOnlinePauseMode {
		eopm_continue,
		eopm_disconnect,
		eopm_exitGame,
		eopm_disconnected,
	}

	public enum enPauseMode {
		epm_continue,
		epm_exitGame,
	}

	/// <summary>
	/// est_MAX follows the six title modes, so its value is 6.
	/// </summary>
	enum enSelectingTitleMode {
		est_TitleMenu,
		est_TitleMode,
		est_TitleKeyConfig,
		est_TitleOption,
		est_TitleOnline,
		est_TitleExit,
		est_MAX,
	}

}
