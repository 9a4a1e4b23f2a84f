// The stage gimmicks as a scene holds them: StGmkAnm objects under Stage (NetworkGimmickManager looks for them there)
// with the Inspector values that drive StageMng's gimmick of the same number (StageMng.InitStageFeatureDts lays its tiles).
using Konst;
using UnityEngine;

public static partial class Scenes
{
	static void Gimmicks()
	{
		if (Application.loadedLevelName == "Stage12-1")
		{
			StGmkAnm elevator = Gimmick("elevator", _K.enGmkType.ecw_elevator, 1, 60, 0);
			// Its height less its lowest point is the 200 the lift climbs: 600 - 400.
			elevator.liftLowest = 400f;	// its floor as shown (y + z) in the row it holds the players to: on the floor, then 200 up
			elevator.liftHeight = 600f;
			return;
		}
		// No other stage has gimmicks here.
		if (Application.loadedLevelName != "Stage08-3") return;
		Gimmick("conveyor", _K.enGmkType.ecw_cnv2R, 1, 60, 0);
		Gimmick("blinking floor", _K.enGmkType.ecw_blkS, 2, 60, 60);
		StGmkAnm lift = Gimmick("lift", _K.enGmkType.ecw_lift, 3, 60, 0);
		lift.liftLowest = 320f;	// the lift's floor as shown (y + z) in the start's row: on the floor, then 200 up
		// 520 - 320 = 200, the same rise as the elevator's.
		lift.liftHeight = 520f;
		Gimmick("gear", _K.enGmkType.ecw_gerR, 4, 30, 30);
		StGmkAnm pile = Gimmick("pile", _K.enGmkType.ecw_pilU, 0, 60, 0);
		pile.transform.position = new Vector3(440f, 120f, 0f);	// on the floor between the lift and the gear, as high as a person
		pile.atkPosZ = 200;
		pile.atkWidth = 40;
		pile.atkHeight = 200;
	}

	static StGmkAnm Gimmick(string name, _K.enGmkType type, int gmNo, int onTime, int offTime)
	{
		// Made under Stage because NetworkGimmickManager looks for the gimmicks there. StageMng
		// drives the gimmick with the same gmNo.
		StGmkAnm gmk = Obj("Stage/" + name, typeof(SpriteRenderer), typeof(StGmkAnm)).GetComponent<StGmkAnm>();
		gmk.gmType = type;
		gmk.gmNo = gmNo;
		gmk.onTime = onTime;
		gmk.offTime = offTime;
		return gmk;
	}
}
