/*
 * Drives one stage gimmick each frame. It steps the sprite animation and flips between on and off
 * phases, then pushes the result into StageMng or, for hazard types, adds and removes an attack
 * entry in RefereeObj. Offline, Update calls ManualUpdate; online, Update returns early and
 * ManualUpdate must be called from outside. After Create, the object plays its sprites once and
 * then destroys itself.
 */
using UnityEngine;

// ---------------------------------------------------------------
// ステージギミックのアニメ（Stageの子、水しぶきのプレハブ）
// オフラインはUpdate、オンラインはNetworkGimmickManagerのManualUpdateで動き、
// 種類に応じてStageMngのギミック（コンベア・ギア・点滅床・リフト・船）と攻撃判定を動かす
// ---------------------------------------------------------------
public class StGmkAnm : MonoBehaviour
{
	public Konst._K.enGmkType gmType = Konst._K.enGmkType.ecw_Max;	// 種類（ecw_Maxはアニメだけ）
	public int gmNo = 0;						// StageMngのギミック番号
	public Sprite[] anmSprite = new Sprite[0];	// アニメの絵
	public int anmFrame = 4;					// 1コマのフレーム数
	public int onTime = 60;						// 動く（出る・回る・当たる）時間
	public int offTime = 0;						// 止まる（消える）時間（0でずっと動く）
	public float speed = 5f;					// コンベア・リフト・船の速さ
	public float liftLowest = 0f;				// リフトの一番下
	public float liftHeight = 0f;				// リフトの一番上
	public int atkPosZ = 0;						// 攻撃ギミックの奥行き
	public int atkWidth = 0;					// 攻撃ギミックの当たりの大きさ
	public int atkHeight = 0;

	int anm_c = 0;
	int time_c = 0;
	bool on_f = true;
	bool create_f = false;						// 一回だけのアニメ（Create）
	float liftPos;
	bool liftDown_f = false;
	int defHeight = 0;							// 点滅床の元の高さ
	int gimmickAliveID = -1;					// 攻撃判定テーブルの番号

	StageMng stgMng;
	RefereeObj refObj;
	SpriteRenderer sr;

	void Awake ()
	{
		stgMng = GameObject.Find( "Stage" ).GetComponent<StageMng>();
		refObj = GameObject.Find( "RefereeObject" ).GetComponent<RefereeObj>();
		sr = GetComponent<SpriteRenderer>();
		// Awake runs after serialized fields are set, so the lift starts at the Inspector's bottom
		// value.
		liftPos = liftLowest;
	}

	void Update ()
	{
		if ( SingletonMonoBehaviour<InputReceiver>.Instance.isNetworking ) {
			return;		//オンラインはManualUpdate
		}
		ManualUpdate();
	}

	// 一回だけのアニメを始める（終わったら消える）
	public void Create ()
	{
		create_f = true;
		anm_c = 0;
	}

	public void ManualUpdate ()
	{
		// While paused or while the referee stops time, every counter freezes.
		if ( stgMng.pauseDt.pausing_f || !refObj.updateTime_f ) {
			return;
		}
		// With anmFrame 4 and 3 sprites, the object is destroyed on the call where anm_c reaches
		// 12, after each sprite has shown for 4 frames.
		if ( create_f && anm_c >= anmFrame * anmSprite.Length ) {
			Destroy( gameObject );
			return;
		}
		if ( sr != null && anmSprite.Length > 0 ) {
			// With anmFrame 4, anm_c 9 picks sprite 2; the modulo loops the animation.
			sr.sprite = anmSprite[( anm_c / anmFrame ) % anmSprite.Length];
		}
		anm_c++;

		//動く・止まるの切り替え
		bool change_f = false;
		time_c++;
		// With onTime 60 and offTime 30, the gimmick is on for 60 frames, then off for 30. With
		// offTime 0, on_f never flips.
		if ( offTime > 0 && time_c >= ( on_f ? onTime : offTime ) ) {
			time_c = 0;
			on_f = !on_f;
			change_f = true;
		}

		switch ( gmType ) {
		case Konst._K.enGmkType.ecw_cnv2R:
		case Konst._K.enGmkType.ecw_cnv3R:
		case Konst._K.enGmkType.ecw_cnv2L:
		case Konst._K.enGmkType.ecw_cnv3L:
			bool minus_f = ( gmType == Konst._K.enGmkType.ecw_cnv2L || gmType == Konst._K.enGmkType.ecw_cnv3L );
			stgMng.SetConveyerDt( gmNo, minus_f, on_f ? speed : 0f );
			break;
		case Konst._K.enGmkType.ecw_gerR:
		case Konst._K.enGmkType.ecw_gerL:
			stgMng.SetSpinningGearFlag( gmNo, on_f );
			break;
		case Konst._K.enGmkType.ecw_blkS:
		case Konst._K.enGmkType.ecw_blkL:
			// This runs only on the frame the phase flips, so the floor height changes once per
			// switch.
			if ( change_f ) {
				stgMng.SetBlinkFloorHeight( gmNo, !on_f, ref defHeight );
				if ( sr != null ) { sr.enabled = on_f; }
			}
			break;
		case Konst._K.enGmkType.ecw_lift:
		case Konst._K.enGmkType.ecw_elevator:
			if ( on_f ) {
				// The lift bounces between the two ends. With lowest 0, height 12 and speed 5, it
				// goes 5, 10, then clamps at 12 and turns down.
				liftPos += liftDown_f ? -speed : speed;
				if ( liftPos >= liftHeight ) {
					liftPos = liftHeight;
					liftDown_f = true;
				} else if ( liftPos <= liftLowest ) {
					liftPos = liftLowest;
					liftDown_f = false;
				}
			}
			// This is sent every frame, with speed 0 while stopped.
			stgMng.SetGimmickLiftDt( gmNo, liftPos, on_f ? speed : 0f, liftDown_f, liftLowest, transform.position.x );
			if ( gmType == Konst._K.enGmkType.ecw_elevator ) {
				stgMng.SetElevatorHeightHosei( on_f );
			}
			break;
		case Konst._K.enGmkType.ecw_ship:
			stgMng.SetShipAddX( on_f ? speed : 0f );
			break;
		case Konst._K.enGmkType.ecw_pilU:
		case Konst._K.enGmkType.ecw_pilD:
		case Konst._K.enGmkType.ecw_lnc2D:
		case Konst._K.enGmkType.ecw_lnc3D:
		case Konst._K.enGmkType.ecw_rck:
		case Konst._K.enGmkType.ecw_saw:
			//当たる間だけ攻撃判定を置く
			if ( on_f && gimmickAliveID < 0 ) {
				refObj.SetGimmickAtkDt( ref gimmickAliveID, gmType, (int)transform.position.x, (int)transform.position.y, atkPosZ, atkWidth, atkHeight );
			} else if ( !on_f && gimmickAliveID >= 0 ) {
				refObj.SetDestroyGimmickAtkDt( ref gimmickAliveID );
			}
			break;
		}
	}
}
