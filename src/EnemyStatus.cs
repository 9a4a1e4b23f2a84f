/*
 * Holds one enemy's spawn settings, which are set on the component, and hands them to a caller
 * through SetEnemyStatus's ref parameters. On the way it turns item IDs below 1 into -1 and fills
 * a zero wait time from waitTimeType. When the network flag or the disconnect flag is set, it
 * overrides the next character number and the wait time for chosen areas of three named scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyStatus : MonoBehaviour
{
	public Konst._K.enEnmLv enmLv;		// キャラ強さレベル
	public bool only2P_f;					// ２Ｐ専用？
	public bool onlyLocal_f;				// ネットワーク上では使わない？
	public bool debugChar_f;				// デバッグ出現のキャラ？
	public bool debugCharFor2P_f;			// デバッグ出現のキャラ？for2P
	public int areaNo;					// 出現エリア番号
	public int areaInNo; 					// 出現エリア内番号
	public int nextChrNo;					// 次出現キャラナンバー
	public int waitTime;					// 遷移待ち時間
	public Konst._K.enFarPosType farPos;				// どの範囲まで離れたら倒すか?
	public Konst._K.enWaitTimeType waitTimeType;		// 次に出てくるまでの時間
	public int bringItemID;				// アイテムと一緒に送り出す
	public int inItemID;					// アイテムを入れてる
	public bool bossPrior_f;				// ボス優先により登場
	public Konst._K.enBossAtkPow bossPowLv;		// ボスパワー度合い
	public int personDtIndex = -1;      // [Survivalモード時のみ使用]人物Linkインデックス
	public bool appearInit;				// 最初から出てる奴かどうか？
	public int togetherChrNo;				// 出現条件　一緒に出たキャラナンバー

	public void SetEnemyStatus(
		ref Konst._K.enEnmLv _enmLv,
		ref bool _debugChar_f,
		ref bool _debugCharFor2P_f,
		ref bool _only2P_f,
		ref bool _onlyLocal_f,
		ref int _areaNo,
		ref int _areaInNo,
		ref int _nextChrNo,
		ref int _waitTime,
		ref Konst._K.enFarPosType _farPos,
		ref bool _appearInit,
		ref int _togetherChrNo,
		ref int _bringItemID,
		ref int _inItemID,
		ref bool _bossPrior_f,
		ref Konst._K.enBossAtkPow _bossPowLv,
		ref int _personDtIndex
	)
	{
		_enmLv = enmLv;
		_debugChar_f = this.debugChar_f;
		_debugCharFor2P_f = this.debugCharFor2P_f;
		_only2P_f = only2P_f;
		_onlyLocal_f = onlyLocal_f;
		_areaNo = areaNo;
		_areaInNo = areaInNo;
		_nextChrNo = nextChrNo;
		// This passes the field itself, not a copy, so a computed wait time stays stored on the
		// component; on later calls waitTime is no longer 0 and is not recomputed.
		SetWaitTimeFromWaitTimeType( ref waitTime );
		_waitTime = waitTime;
		_farPos = farPos;
		_appearInit = appearInit;
		_togetherChrNo = togetherChrNo;
		_bringItemID = bringItemID;
		
		// Any ID of 0 or below becomes the -1 marker, so 0 and -5 both come out as -1 while 3
		// stays 3; the same rule is applied to _inItemID below.
		if( _bringItemID < 1 )	{ _bringItemID = -1; }
		_inItemID = inItemID;
		if( _inItemID < 1 )		{ _inItemID = -1; }
		
		_bossPrior_f = bossPrior_f;
		_bossPowLv = bossPowLv;
		_personDtIndex = this.personDtIndex;

		//ネットワーク対戦時は一部ステージで次キャラ・待ち時間を変更する
		if (SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking
			|| SingletonMonoBehaviour<NetworkManager>.Instance.disconnectMatch)
		{
			// Only these three scene names are changed; any other scene, and any area or in-area
			// number not listed, keeps the values copied above.
			if (SceneManager.GetActiveScene().name.Equals("Stage09-3"))
			{
				if (_areaNo == 1
					|| _areaNo == 2)
				{
					switch (_areaInNo)
					{
						case 1 :
							_nextChrNo = 8;
							break;
						case 2 :
							_nextChrNo = 5;
							break;
						case 5 :
							_nextChrNo = 10;
							break;
						case 7 :
							_nextChrNo = 9;
							break;
						case 8 :
							_nextChrNo = 7;
							break;
						default:
							break;
					}
				}
			}	
			else if (SceneManager.GetActiveScene().name.Equals("Stage10-2"))
			{
				switch (_areaNo)
				{
					case 1:
					//エリアが1番目
					{
						switch (_areaInNo)
						{
							case 1 :
								_nextChrNo = 3;
								break;
							case 2 :
								_nextChrNo = 4;
								break;
							case 3 :
							case 4 :
								_waitTime = 180;	//３秒
								break;
						}
						break;
					}
					//エリアが4番目
					case 4 :
					{
						// In area 4 the 90-frame wait is set for every in-area number before the
						// switch, and the switch then changes only the next character.
						_waitTime= 90;	//1.5秒
						switch (_areaInNo)
						{
							case 1 :
								_nextChrNo = 3;
								break;
							case 2 :
								_nextChrNo = 4;
								break;
							case 3 :
								_nextChrNo = 7;
								break;
							case 4 :
								_nextChrNo = 8;
								break;
						}
						break;
					}
						
				}
			}
			else if (SceneManager.GetActiveScene().name.Equals("Stage11-2"))
			{
				switch (_areaNo)
				{
					//エリアが１番目
					case 1 :	
					{
						switch (_areaInNo)
						{
							case 1 :
								_nextChrNo = 8;
								break;
							case 8 :
								_waitTime = 180;	//３秒
								break;
						}
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Fills the wait only when none was set: Fast gives 1, and any other type gives its enum value
	/// times 15, so a value of 4 would give 60, one second at the 60-per-second rate the stage
	/// comments imply.
	/// </summary>
	private void SetWaitTimeFromWaitTimeType( ref int waitTime )
	{
		if( waitTime == 0 )
		{
			if( waitTimeType == Konst._K.enWaitTimeType.ewtt_Fast )		{ waitTime = 1; }
			else														{ waitTime = (int)waitTimeType * 15; }
		}
	}
}
