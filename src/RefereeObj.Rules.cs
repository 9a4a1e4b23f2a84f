// 動体のタイプごとのリファリー

using UnityEngine;
using UnityEngine.SceneManagement;

public partial class RefereeObj : MonoBehaviour
{
	// ------------------------グローバル変数クラス宣言------------------------------

	// アイテム爆弾固有プロパティー
	[System.Serializable]
	public struct ItemBombProp
	{
		public int bombExpTmAdd;
		public int bombTwkTmAdd;
		public Vector2 bombExpRectWH;
	}

	// バクマ2p参照クラス
	public class Bakuma2P
	{
		// 動作速度
		public float mvVx;
		public float mvVy;
		// ダメージ速度
		public float dmVx;
		public float dmVy;
	}

	// システム共通制御参照クラス
	public class CommonDt
	{
		// ミッション番号
		public int missionNo;
		// ミッションクリア
		public bool missionClear_f;
		public int missionClear_dc;
	}

	// ギミック判定参照クラス
	public class gimmickJudgeDt
	{
		// 判定矩形判定座標
		public int posX;
		public int posY;
		public int posZ;
		// 横幅
		public int width;
		// 高さ
		public int height;

		// ギミックタイプ
		public Konst._K.enGmkType gmType;
	}

	// グロッギー管理クラス
	public class GroggyDt
	{
		public bool use_f;
		public float posX;
		public float posZ;
		public float rectPosX;
		public float width;
		public float dirX;
		public Konst._K.enEnemyTypeNo enemyTypeNo;
		public int personNo;
	}

	// アイテム参照クラス
	public class ItemRefDt
	{
		public bool removedID_f;
		public bool use_f;
		public bool heavy_f;

		// アイテムタイプ
		public Konst._K.enItemName itemTypeNo;
		// アイテムステイト
		public Konst._K.enItemState itemState;
		public Konst._K.enItemIsolateState itemIsoState;
		public bool itemStateInit_f;
		public Konst._K.enItemAttackSide itemAtkSide;

		// 所持者のステイト
		public Konst._K.enActMv possessorState;

		public int areaNo;

		// ポジション
		public float posX;
		public float possDirX;
		public float posY;
		public float posZ;

		public int initJumpXNo;

		// 矩形
		public float rectX;
		public float rectY;
		public float rectW;
		public float rectH;

		// 攻撃用矩形
		public float rectAtX;
		public float rectAtY;
		public float rectAtW;
		public float rectAtH;

		// 手放した時のポジション
		public float releasedPosX;
		public float releasedPosY;
		public float releasedPosZ;
		public float releasedDir;
		public bool releasedFlipX_f;

		// 所持者
		public int reservedPossessorNo;
		public int possessorNo;
		public int possessorKomaNo;

		public bool liftedLItem_f;
		public int itemSize;
		public float itemCaughtWRatio;

		// 投てき者
		public int throwerNo;
		public int inBoxNo;
		public bool firstUpdateSmoke_f;

		// 旗上げ動作
		public bool fl_Beam_f;
		public bool fl_Ladder_f;
		public int fl_Height;

		// 投てき挙動
		public int throwingBoundTs;
		public int throwingPosInitY;
		public float throwingSpdX;
		public float throwingSpdY;
		public float throwingGrvY;
		public float throwingDclX;
		public bool throwHitting_f;
		public int boundingTs_c;
		public bool throwingReflected_f;

		// 爆弾
		public int bombExplosionTime_dc;
		public int bombTwinkleTime;

		// 参照コンポーネント
		public Base02Item itemObj;
	}

	// アイテムタイプ個別プロパティークラス
	public class ItemTypeExtDt
	{
		public bool throwDt_f;
		public int throwBoundTs;
		public int throwPosInitY;
		public float throwSpdX;
		public float throwSpdY;
		public float throwGrvY;
		public float throwDecelX;
	}

	// プレイヤー参照クラス
	public class PlayerRefDt
	{
		// 識別番号
		public int id;

		// コンティニューまでにかかるフレーム時間
		public int continueWaitTime_dc = 0;
		public bool continueWaitTime_f = false;

		// ゲームオーバーになるのに掛かるフレーム時間
		public int gameOverTime_dc = 0;
		public bool gameOverTimeFin_f = false;

		// 入力拒否する
		public bool denyInput_f = false;

		// ターゲット許可
		public bool targetable_f = false;

		// デュエルで相手をKOしたかどうかを判定
		public bool duelKOJudged_f = false;

		// デュエルでKOする硬直時間を設定しKOするを待つ
		public bool duelKOFinished_f = false;
	}

	// ターゲットと相手2Dベクトル距離
	public class Vector2Dist
	{
		// X軸距離
		public int x;
		// Z軸距離
		public int z;

		// 回避限界を考慮
		public bool appLim_f;

		// 対象者の距離
		public float d;
	}

	// 三者目ターゲット参照者
	public class Tg3rdDt
	{
		// 三者目ターゲットを使う
		public bool use_f;

		// 三者目ターゲット参照座標の番号
		public int tgPosNo;

		// 三者目ターゲットオブジェクトの番号
		public int tgPlayerNo;

		// 三者目ターゲット移動目標座標
		public int xArr;
		public int zArr;

		// 三者目ターゲット相対ポジションID
		public int idArr;

		// 三者目ターゲット原点方位指標
		public Konst._K.enQdrNo qdr;
	}

	// 各者参照クラス
	public class PersonRefDt
	{
		// この参照者のリンクを使用
		public bool use_f;

		// 動体管理
		public Konst._K.enPersonTypeNo personTypeNo;

		// キャラ名
		public Konst._K.enEnemyTypeNo charTypeNo;

		// ステイトナンバー
		public Konst._K.enActMv charState;
		public Konst._K.enActMv charStatePst;

		// ダメージステイトナンバー
		public Konst._K.enActDm charDamage;
		public Konst._K.enActDm charDamagePst;

		// 強さ
		public Konst._K.enEnmLv enemyLv;

		// プレイヤーの種類
		public Konst._K.enPlayerTypeNo playerType;

		// 自分ポジション
		public float posX;
		public float posY;
		public float posZ;

		// X移動ジャンプ初速のカウンター
		public int initJumpXNo;

		// 向いてるスケール
		public float dirX;
		public float dirXPst;

		// キャラ矩形
		public float rectX;
		public float rectY;
		public float rectW;
		public float rectH;

		// 過去リフトの高さ
		public float pastHeight;
		public float pastMyLiftHeight;
		public float pastHeightOnLift;

		// 掴み中の攻撃回数
		public int graspingAtkTimes;

		// 攻撃力
		public int atkPow;

		// アイテム複製投てきフラグ
		public bool beforeThrowConcealItem_f;

		// アイテム持ち物
		public int bringItemNo;

		// アイテム投げ物No
		public int inItemNo;

		// 使用コマ
		public int charKomaNo;

		// アイテム処理
		public int possessingItemSNo;

		// 攻撃用矩形
		public bool atkRectAfter_f;
		public int atkRectAfter_c;
		public bool atkRectNow_f;

		// 再起後の予約ステイト
		public Konst._K.enActMv atkFromAwakeState = Konst._K.enActMv.eam_init;
		
		// ターゲットのID
		public int tgID;

		// プレイヤー近い遠いのターゲットID
		public Konst._K.enTargetPriority[] tgPrior = new Konst._K.enTargetPriority[2];

		// 2D位置
		public Vector2Dist[] tgDist = new Vector2Dist[2];

		// 間近距離
		public int rangeAtkNear;

		// 中間距離
		public int rangeAtkMid;

		// スタミナ（ゾーン算出※新たにゲージ換算をしてUI画像も実装したらスタミナ以外の別名に）
		public int stamina;

		// コマ
		public int animeIndex;
		
		// 左端から中央にかけての間を参照
		public int leftToCenter;

		// 予約吹っ飛びダメージ
		public int reservedThrownDamage;

		// 攻撃パンチAインターバル
		public int afterPunchA_dc = 0;
		
		// 3者ターゲットプロパティー
		public Tg3rdDt[] tg3rdDt = new Tg3rdDt[2];

		// ターゲットからの攻撃ヒットフラグ
		public bool[] myAtkHit_f = new bool[2];
		
		// 地面ダッシュジャンプ
		public bool dashJump_f = false;
		
		//  村人カウンター用
		public Konst._K.enEnemyTypeNo a_charTypeNo;
		public Konst._K.enActMv a_charState;
		public int a_charNo;
		public Konst._K.enEnmLv a_enemyLv;
		public float a_posX;
		public float a_dirX;

		// Enemy_ai用変数
		public Konst._K.enEAPPlayerState ai_State;
		public Konst._K.enEAPEnemyDistRange ai_Dist;
		// ジャンプ操作済みかどうか
		public bool ai_DrawnJump_f;
		// ダウン横転操作済みかどうか
		public bool ai_DrawnDown_f;
		// 攻撃を一度外した後の待機中
		public bool ai_ThrewAtkWait_f;
		// ランダム次操作時間
		public int ai_NextDraw_dc;
		// ひまわりから再起までの時間
		public int ai_AwakeDelay_dc;
		// 武器拾いアイテム参照
		public int ai_PickUpItemNo;
		public float ai_PickUpItemPosX;
		public float ai_PickUpItemPosZ;
		// 武器拾い入力をしたかどうか
		public bool ai_PickUpItemInput_f;
		// 武器拾いボス優先
		public bool ai_BossPrior_f;
		// ボスへの近づき方
		public Konst._K.enApproachMode ai_AppDvs;

		// 旗上げ動作
		public bool fl_Beam_f;
		public bool fl_Ladder_f;
		public int fl_Height;

		// 1度だけ同一高さ判定を行わせるためのフラグ
		public bool once_SameHeight_f = false;

		// 被ダメージ時に1度のみ行う事と、与えるダメージが大きくなって設定が重複するのを防ぐ目的
		public bool once_Damaged_f = false;

		// 敵の判定から処理を抜けたことを報告
		public bool fin_f;
		
		// 捕食対象者
		public int predatorNo;

		// 掴み対象者
		public int graspingOppNo;

		// 被捕食者（掴む処理必要対象者）
		public int preyNo;
		
		// 派牛攻撃など受けダメージプライオリティ（前スーパーアーマー）中の被攻撃判定矩形
		public Rect[] rectSet = new Rect[4];

		// 次のコマで対象矩形に入ったかどうか（ターゲット対象者ごと）
		public bool hitAction_f;
		public bool hitActionNext_f;
		
		// デュエル用cpu参照エリアNo.
		public int apr_AreaNo;
		// デュエル用cpu参照エリアエリア内No.
		public int apr_AreaInNo;
		
		// 上陸後までの強制歩行エリア
		public bool splash_f;
		public bool splashed_f;

		// 瓦礫落下中
		public bool flyFromGear_f;
		// 輸送船中に乗っていない
		public bool onShip_f;
		// 床に着地した
		public bool floorLanding_f;

		// 参照コンポーネント
		public Base00Player plyObj;
		public Base01Enemy enmObj;
	}

	// コードネームの強制移動攻撃の振り分け
	private void SetForceMoveAtk18Kdn(ref Konst._K.enActMv stateActMv)
	{
		switch (stateActMv)
		{
			case Konst._K.enActMv.eam_punchA:
				break;
			case Konst._K.enActMv.eam_punchB:
				break;
			case Konst._K.enActMv.eam_kick:
				break;
			case Konst._K.enActMv.eam_jump:
				break;
			case Konst._K.enActMv.eam_jkick:
				break;
			case Konst._K.enActMv.eam_elbow:
				break;
			case Konst._K.enActMv.eam_sobut:
				break;
			case Konst._K.enActMv.eam_headbutt:
				break;
		}
	}

	/// <summary>
	/// Chooses the animation table that supplies item-holding offsets, sprite and rectangle data
	/// for a frame, and hands every ref output to it unchanged. When charDebug is 31, or matches no
	/// listed case, the player table anmPl is used. Otherwise charDebug is cast to an enemy type
	/// and the table for that type is used. Any output the chosen table leaves unwritten keeps the
	/// caller's value.
	/// </summary>
	public void GetItemPossAtDt(bool charDebug_f, int charDebug, int _itemTNo_I, int _komaNo, ref int _spNo, ref float _addX
		, ref float _addY, ref int _rev, ref int _fr, ref int _rectX, ref int _rectY, ref int _rectWidth, ref int _rectHeight, ref int _rectDepth)
	{

		// デバッグ対応のキャラクター選択状態を参照
		if(charDebug != 31)
		{
			// Only this branch clamps a negative frame index. For example, -3 becomes 0 before the
			// per-type lookup. The 31 branch below passes _komaNo through as given.
			if (_komaNo<0)
			{
				_komaNo = 0;
			}
			// 通常アイテムを掴む動作はデバッグ対応のキャラクター選択状態を反映
			switch ((Konst._K.enEnemyTypeNo)charDebug)
			{
				// Every case forwards the same argument list; only the receiving table object
				// differs.
				case Konst._K.enEnemyTypeNo.eet_Wil:
					anmE01Wil.GetItemPossAtDt(_itemTNo_I, _komaNo
					, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
					, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Row
				:
					anmE02Row.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				// The receiver follows the enum value, not the order of the cases. eet_Abo is
				// listed before eet_Lin, yet it goes to anmE05Abo, while eet_Lin goes to
				// anmE03Ldn.
				case Konst._K.enEnemyTypeNo.eet_Abo
				:
					anmE05Abo.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Lin
				:
					anmE03Ldn.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_LinM
				:
					anmE04Ldm.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Jef
				:
					anmE06Jff.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Bru
				:
					anmE07Brn.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Chi
				:
					anmE08Chn.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Mas
				:
					anmE09Msn.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Cod
				:
					anmE10Cdy.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Jak
				:
					anmE11Jak.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Cas
				:
					anmE12Csy.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Sha
				:
					anmE13Snn.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Ash
				:
					anmE14Asd.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Yam
				:
					anmE15Ymz.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Soe
				:
					anmE16Sen.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Ayu
				:
					anmE17Aym.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;
					
				case Konst._K.enEnemyTypeNo.eet_Kod
				:
					anmE18Kdn.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				// From eet_Ex03 to eet_Ex12, each type maps to anmE21Ex03 through anmE30Ex12.
				// eet_Ex01 and eet_Ex02 have no case and therefore reach the default branch.
				case Konst._K.enEnemyTypeNo.eet_Ex03
				:
					anmE21Ex03.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Ex04
				:
					anmE22Ex04.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Ex05
				:
					anmE23Ex05.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Ex06
				:
					anmE24Ex06.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Ex07
				:
					anmE25Ex07.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Ex08
				:
					anmE26Ex08.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Ex09
				:
					anmE27Ex09.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Ex10
				:
					anmE28Ex10.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Ex11
				:
					anmE29Ex11.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				case Konst._K.enEnemyTypeNo.eet_Ex12
				:
					anmE30Ex12.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;

				// This covers eet_ply, eet_non, eet_Ex01, eet_Ex02 and any integer outside the
				// listed enum values.
				default:
					anmPl.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
					break;
			}
		}
		else
		{
			// This is the same call as the default branch, except that the frame index has not
			// been clamped.
			anmPl.GetItemPossAtDt(_itemTNo_I, _komaNo
						, ref _spNo, ref _addX, ref _addY, ref _rev, ref _fr
						, ref _rectX, ref _rectY, ref _rectWidth, ref _rectHeight, ref _rectDepth);
		}
	}

	// ------------------------共通処理------------------------------

	// ゲーム制御用グローバルゲームオブジェクトの参照変数取得
	public void SetGOStgMng()
	{
		// GameObject.Find searches only active objects and returns null when none is named Stage.
		// The GetComponent call would then throw, so this must run after the stage object is
		// active. The result is cached in stgMng so the scene search is not repeated.
		stgMng = GameObject.Find("Stage").GetComponent<StageMng>();
	}

	// ゲームモード取得
	public Konst._K.enGameMode GetGameMode()
	{
		// The mode is read from kDt each time rather than cached here.
		return kDt.GetGameMode();
	}

	// 生存している敵を参照（ボスを含む）
	private bool IsMoveEnemy(int personNo)
	{
		// This is true only for an enemy-type person that has left eam_init and whose damage state
		// is not ead_death. The index is not range-checked, so personNo must be a valid index into
		// personRefDt.
		bool f = false;
		
		if (personRefDt[personNo].personTypeNo == Konst._K.enPersonTypeNo.ept_Enm
			&& personRefDt[personNo].charState != Konst._K.enActMv.eam_init
			&& personRefDt[personNo].charDamage != Konst._K.enActDm.ead_death)
		{
			f = true;
		}
		
		return f;
	}
	
	// デュエル入力拒否についての確認
	public bool IsDenyInputInDuel()
	{
		// Input is refused only in the WinLose and Result phases of a duel. Every other duel state
		// allows input.
		bool f = false;

		// ボタン入力拒否
		if (
			duelResultState == Konst._K.enDuelResultState.eds_WinLose
			|| duelResultState == Konst._K.enDuelResultState.eds_Result
			)
		{
			f = true;
		}

		return f;
	}

	// サバイバル入力拒否についての確認
	public bool IsDenyInputInSurvival()
	{
		// Only the ResultA state refuses input. Other survival result states return false.
		bool f = false;
		
		// ボタン入力拒否
		if (survivalResultState == Konst._K.enSurvivalResultState.ess_ResultA)
		{
			f = true;
		}
		
		return f;
	}
	
	// 攻撃を受けたら跳ね返りダメージを受ける動体が攻撃側ダメージを受けるまでの時間を、キャラのアニメを参照して取得
	public int GetHitBackDamageTime(Konst._K.enActDm myActDm, int animeIndex, int enemyNo, Konst._K.enActMv enemyActMv)
	{

		// The result starts at 0. It is replaced only by a table value that the receiver's damage
		// state then allows to stand.
		int damageTime = 0;

		// A negative attacker number returns 0 before personRefDt is indexed, so a missing
		// attacker is harmless here.
		if (enemyNo < 0)
		{
			return damageTime;
		}

		// エネミーのタイプ
		Konst._K.enEnemyTypeNo atkEnemyType = personRefDt[enemyNo].charTypeNo;
		// A player attacker has no per-character type of its own, so the selected character's type
		// replaces eet_ply. Slot 1 counts as the second player only outside 1P mode; in 1P mode,
		// slot 1 reads the first player's choice.
		if (atkEnemyType == Konst._K.enEnemyTypeNo.eet_ply)
		{
			bool twoP_f = false;
			if (enemyNo == 1 && kDt.GetGameMode()!=Konst._K.enGameMode.egm_1P)
			{
				twoP_f = true;
			}

			// デュエルでは潜入から選んだプレイヤーでは無く、デュエル状態から選んだキャラクターに参照を変更
			if (kDt.GetGameMenu() == Konst._K.enGameMenu.egm_Duel
				|| kDt.GetGameMenu() == Konst._K.enGameMenu.egm_OnlineDuel)
			{
				// アタッカー対デフェンダー結果
				atkEnemyType = kDt.GetPlayerTypeFromUseChrNoDuel(twoP_f);
			}
			else
			{
				// アタッカー対デフェンダー結果
				atkEnemyType = kDt.GetPlayerTypeFromUseChrNo(twoP_f);
			}
		}

		// エネミーの強さ
		Konst._K.enEnmLv atkEnmLv = personRefDt[enemyNo].enemyLv;

		// エネミータイプから参照する数値を決定
		int atkTypeNo = ((int)atkEnemyType) - 1;

		// 攻撃者から
		int atkEnmMvNo = -1;
		// Only punchA, punchB and kick map to a table column. Every other move leaves -1, so it
		// skips the lookup and yields 0.
		switch(enemyActMv)
		{
			case Konst._K.enActMv.eam_punchA:
				atkEnmMvNo = (int)Konst._K.enEnmNormalAtkMv.ena_PA;
				break;
			
			case Konst._K.enActMv.eam_punchB:
				atkEnmMvNo = (int)Konst._K.enEnmNormalAtkMv.ena_PB;
				break;

			case Konst._K.enActMv.eam_kick:
				atkEnmMvNo = (int)Konst._K.enEnmNormalAtkMv.ena_KA;
				break;
		}

		// ステイトを参照（これを参照して条件を拡張）
		if (atkTypeNo > 0
			&& atkEnmMvNo > -1)
		{
			// The type index is the enum value minus one, and it must be above 0. An enum value of
			// 1 (index 0) is therefore never looked up. For example, an attacker type with enum
			// value 4 using a kick reads normalAtkDamageTimeDt[3, level, ena_KA].
			damageTime = soEnmAtkDt.normalAtkDamageTimeDt[atkTypeNo, (int)atkEnmLv, atkEnmMvNo];
		}

		// 受けた側
		switch (myActDm)
		{
			
			// In these four hit states, front and back for both damage levels, the looked-up time
			// is kept.
			case Konst._K.enActDm.ead_dam1_f:
			case Konst._K.enActDm.ead_dam1_b:
			case Konst._K.enActDm.ead_dam2_f:
			case Konst._K.enActDm.ead_dam2_b:
				break;

			// In groggy, the time is kept except on frame 0, which is treated as the block frame
			// and forced to 0.
			case Konst._K.enActDm.ead_groggy:
				// 被攻撃時のグロッギーはブロック以外

				// 最初のブロックコマ数値対応
				if (animeIndex == 0)
				{
					// ブロック中は跳ね返りダメージは起きない
					damageTime = 0;
				}
				break;

			// Any other damage state, including normal, forces the result to 0. A nonzero result
			// therefore needs both a table hit and one of the states above.
			default:
				// ダメージ時のグロッギー以外なら跳ね返りダメージは起きない
				damageTime = 0;
				break;
		}

		// 参照ダメージ
		return damageTime;
	}
	
	// プレイヤーがキャラ攻撃が出てくるかどうかのタイミングを検証（敵とアイテムを想定）
	public bool IsSETimingPlayerMv(Konst._K.enEnemyTypeNo _enemyTypeNo, Konst._K.enActMv _actMv, int _animeIndex, int _animeFr_c)
	{
		// This returns true only when the animation reaches the single frame pair chosen for the
		// move. Most moves fire on one pair; Cas and Sha blocking throws fire on two.
		bool rflag = false;

		int animeIndex = _animeIndex;
		int animeFr_c = _animeFr_c;

		// 吹っ飛び開始コマを参照して敵攻撃音を出す
		switch (_enemyTypeNo)
		{
			// This is the same set of types that IsBilJim groups together.
			case Konst._K.enEnemyTypeNo.eet_Ex01:
			case Konst._K.enEnemyTypeNo.eet_Ex02:
			case Konst._K.enEnemyTypeNo.eet_non:
			case Konst._K.enEnemyTypeNo.eet_ply:
				if (_actMv == Konst._K.enActMv.eam_headbutt)
				{// 二重攻撃
					// For these types, headbutt fires at index 1 frame count 1. The two grapple
					// moves fire at index 1 frame count 0, and every other move fires at index 0
					// frame count 1.
					if (animeIndex == 1 && animeFr_c == 1
					)
					{
						rflag = true;
					}
				}
				else if (_actMv == Konst._K.enActMv.eam_grpAtkA)
				{
					// グラウンドアタックA
					if (animeIndex == 1 && animeFr_c == 0)
					{
						rflag = true;
					}
				}
				else if (_actMv == Konst._K.enActMv.eam_grpUKick)
				{
					// グラウンドキックA
					if (animeIndex == 1 && animeFr_c == 0)
					{
						rflag = true;
					}
				}
				else
				{// 單攻撃
					if (animeIndex == 0 && animeFr_c == 1)
					{
						rflag = true;
					}
				}
				break;

			// 動きが長くて着地するまでの時間を再現するため
			case Konst._K.enEnemyTypeNo.eet_Bru:
				// For Bru, most special moves are shifted to index 1 frame count 0, and headbutt
				// to index 2. This matches the longer animation described above.
				if (_actMv == Konst._K.enActMv.eam_bakuma)
				{
					// 投げのタイミングを検出（坂本が吹き飛び始めるポジション）
					if (animeIndex == 1 && animeFr_c == 0)
					{
						rflag = true;
					}
				}
				else if(_actMv == Konst._K.enActMv.eam_elbow)
				{
					// 肘攻撃の衝撃は発生コマのみ
					if (animeIndex == 1 && animeFr_c == 0)
					{
						rflag = true;
					}
				}
				else if (_actMv == Konst._K.enActMv.eam_finA)
				{
					// 投げのタイミングを検出（坂本が吹き飛び始めるポジション）
					if (animeIndex == 1 && animeFr_c == 0)
					{
						rflag = true;
					}
				}
				else if (_actMv == Konst._K.enActMv.eam_finB)
				{
					// 2人上投げのタイミングを検出
					if (animeIndex == 1 && animeFr_c == 0)
					{
						rflag = true;
					}
				}
				else if (_actMv == Konst._K.enActMv.eam_grpUKick)
				{
					// プラのキックは1回だけ
					if (animeIndex == 1 && animeFr_c == 0)
					{
						rflag = true;
					}
				}

				else if (_actMv == Konst._K.enActMv.eam_headbutt)
				{
					// ダブルスキー
					if (animeIndex == 2 && animeFr_c == 0)
					{
						rflag = true;
					}
				}
				else if(_actMv == Konst._K.enActMv.eam_graspPr || _actMv == Konst._K.enActMv.eam_grasp || _actMv == Konst._K.enActMv.eam_grpAtkA || _actMv == Konst._K.enActMv.eam_grpAtkB)
				{
					// 掴み系は攻撃音を出さない
					rflag = false;
				}
				else
				{// 単攻撃
					if (animeIndex == 0 && animeFr_c == 1)
					{
						rflag = true;
					}
				}

				break;

			// These are all other enemy types. The shared rule fires at index 0 frame count 1,
			// with per-type exceptions for some moves.
			default:

				switch (_actMv)
				{
					case Konst._K.enActMv.eam_jkick:
						// 暗殺者はジャンプキックを前に持ってくる
						if (_enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Abo)
						{
							// eet_Abo fires one step later, at index 1 frame count 0, instead of
							// index 0 frame count 1.
							if (animeFr_c == 0 && animeIndex == 1)
							{
								rflag = true;
							}
						}
						else
						{
							if (animeIndex == 0 && animeFr_c == 1)
							{
								rflag = true;
							}
						}
						break;

					case Konst._K.enActMv.eam_headbutt:
						// ダブルヘッドバット音
						if (animeIndex == 1 && animeFr_c == 1)
						{
							rflag = true;
						}
						break;

					case Konst._K.enActMv.eam_elbow:
						// カーソンとシャーンはジャンプエルボーを遅く
						if (_enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Cas || _enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Sha)
						{
							// Cas and Sha fire two frames later, at index 2 frame count 0.
							if(animeFr_c == 0 && animeIndex== 2)
							{
								rflag = true;
							}
						}
						else
						{
							if (animeIndex == 0 && animeFr_c == 1)
							{
								rflag = true;
							}
						}
						break;

					case Konst._K.enActMv.eam_sobut:
						// カーソンとシャーンはブロック投げを遅く
						if (_enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Cas || _enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Sha)
						{
							// カーソンシャーン
							if (animeFr_c == 0)
							{
								// This fires twice, on frame count 0 of both index 2 and index 3.
								if (animeIndex == 2 || animeIndex ==3)
								{
									rflag = true;
								}
							}
						}
						else if(_enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Ash && animeFr_c == 1 && animeIndex == 0)
						{
							rflag = true;
						}
						else
						{// 通常の攻撃音
							// The default blocking-throw timing is index 1 frame count 0, which is
							// later than the default for other moves.
							if (animeIndex == 1 && animeFr_c == 0)
							{
								rflag = true;
							}
						}

						break;

					case Konst._K.enActMv.eam_ryubi:
					case Konst._K.enActMv.eam_bakuma:
						// 暗殺者は丸太および投げを前に持ってくる
						if (_enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Abo)
						{
							if (animeFr_c == 0 && animeIndex == 1)
							{
								rflag = true;
							}
						}
						else
						{
							if (animeIndex == 0 && animeFr_c == 1)
							{
								rflag = true;
							}
						}
						break;

					default:
						// 通常の攻撃音
						if (animeIndex == 0 && animeFr_c == 1)
						{
							rflag = true;
						}
						break;
				}
				break;
		}

		return rflag;
	}

	// 攻撃マネージャーの掴みマネージャーから掴みコンポーネントの掴み対象者Noを参照して、掴みマネージャーの掴み対象者Noに反映する
	public void SetGraspingOppNo(int personNo)
	{
		// In a grasp state, a negative opponent number means the held target is gone. The opponent
		// number is then normalised to -1 and the state drops back to eam_normal. Leaving any
		// grasp state also clears the opponent number.
		switch (personRefDt[personNo].charState)
		{
			case Konst._K.enActMv.eam_grasp:
			case Konst._K.enActMv.eam_grpAtkA:
			case Konst._K.enActMv.eam_grpAtkB:
			case Konst._K.enActMv.eam_grpUKick:
			case Konst._K.enActMv.eam_grpCnlFt:
			case Konst._K.enActMv.eam_graspPr:

				// 掴んだ後の行動で掴み相手がいなくなった場合
				int graspingOppNo = personRefDt[personNo].graspingOppNo;
				if (graspingOppNo < 0)
				{
					// Any negative value, for example -2, is rewritten as -1, so later checks can
					// compare against -1.
					personRefDt[personNo].graspingOppNo = -1;
					personRefDt[personNo].charState = Konst._K.enActMv.eam_normal;
				}

				break;

			default:
				// For example, a person now in eam_kick keeps no stale grasp target.
				personRefDt[personNo].graspingOppNo = -1;
				break;
		}
	}

	// 同じ判定系（自分の判定系をイギリス人としてイギリス人フランス人については同じ判定系だとフランス人から判断する）かどうかを見極める
	public bool IsBilJim(int personNo)
	{
		// This is true only for eet_Ex01, eet_Ex02, eet_non and eet_ply. Every other character
		// type returns false.
		bool f = false;

		switch (personRefDt[personNo].charTypeNo)
		{
			case Konst._K.enEnemyTypeNo.eet_Ex01:
			case Konst._K.enEnemyTypeNo.eet_Ex02:
			case Konst._K.enEnemyTypeNo.eet_non:
			case Konst._K.enEnemyTypeNo.eet_ply:
				f = true;
				break;
		}

		return f;
	}

	// キャラクターの向きとプレイヤーの入力が一致しているか判定
	private bool IsInputForward(float charDir, float inputDir, bool back_f = false)
	{
		// A zero in either argument never counts as a match, because each test uses a strict
		// comparison.
		bool f = false;
		// 同じ方向を押す（前へ）
		if (
			charDir > 0
			&& inputDir > 0f
			|| charDir < 0f
			&& inputDir < 0
			)
		{
			f = true;
		}

		// opt背後でも可能か？
		if (back_f)
		{
			// 真逆を押す（後方へ）
			if (
				charDir > 0
				&& inputDir < 0f
				|| charDir < 0f
				&& inputDir > 0
				)
			{
				f = true;
			}
		}

		return f;
	}

	// ひまわりから再起した時のステイトを記録
	private void SetAtkMvForAwake(int personNo, Konst._K.enActMv setMv, ref Konst._K.enActMv inMv)
	{
		// The same move is written to the caller's variable, the live state and the reserved awake
		// state. This keeps all three in agreement, and the damage state is reset to ead_normal.
		inMv = setMv;
		personRefDt[personNo].charState = setMv;
		personRefDt[personNo].charDamage = Konst._K.enActDm.ead_normal;
		personRefDt[personNo].atkFromAwakeState = setMv;
	}

	// キャラクターの向きとプレイヤーの入力が一致しているか判定してなら背後攻撃
	private void SetBackAtkInput(int personNo, ref Konst._K.enActMv state)
	{
		// The listed types keep the caller's state unchanged. Every other type, including eet_ply,
		// has it replaced with eam_elbow. Facing and input are not checked here.
		switch (personRefDt[personNo].charTypeNo)
		{
			// ソーニャ椀木以外のモブキャラは背後攻撃に備えたアニメを用意していないので出来ない
			case Konst._K.enEnemyTypeNo.eet_Lin:
			case Konst._K.enEnemyTypeNo.eet_LinM:
			case Konst._K.enEnemyTypeNo.eet_Abo:
			case Konst._K.enEnemyTypeNo.eet_Jef:
			case Konst._K.enEnemyTypeNo.eet_Bru:
			case Konst._K.enEnemyTypeNo.eet_Jak:
			case Konst._K.enEnemyTypeNo.eet_Cas:
			case Konst._K.enEnemyTypeNo.eet_Sha:
			case Konst._K.enEnemyTypeNo.eet_Yam:
			case Konst._K.enEnemyTypeNo.eet_Kod:
				break;

			default:
				state = Konst._K.enActMv.eam_elbow;
				break;
		}
	}

	// ボスの攻撃力設定
	public void SetBossAtkPow(int personNo, Konst._K.enBossAtkPow bossAtkPowLv)
	{
		// The boss level's enum value indexes bossAtkMag directly. A level beyond the array's
		// length throws IndexOutOfRangeException.
		personRefDt[personNo].atkPow = soEnmAtkDt.bossAtkMag[(int)bossAtkPowLv];
	}
	/// <summary>
	/// While updates are stopped, this returns 0, so no vertical speed is applied that frame.
	/// Otherwise jumpVy passes through unchanged.
	/// </summary>
	public float SetUpdateJumpVy(float jumpVy)
	{
		float updateJumpVy = jumpVy;

		if (!updateTime_f)
		{
			updateJumpVy = 0.0f;
		}

		return updateJumpVy;
	}

	// 角度を乗じるタイプの速度算出をポーズ状態に合わせて調整する
	public float IsUpdateTimingFloat()
	{
		// 再生中
		float updateTime = 1.0f;
		// ポーズ中
		if (!updateTime_f)
		{
			updateTime = 0.0f;
		}

		return updateTime;
	}

	// 生存しているプレイヤーを参照（ターゲット可能）
	public bool IsPlayerAlive(int personNo)
	{
		// Unlike IsMoveEnemy, this checks only the use_f link and death. It does not check the
		// person type or eam_init.
		return personRefDt[personNo].use_f && personRefDt[personNo].charDamage != Konst._K.enActDm.ead_death;
	}
}
