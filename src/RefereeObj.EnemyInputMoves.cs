/*
 * Runs the per-enemy-type side of input actions for the referee: letting go of or throwing a held
 * item, and the motion for the kick, jump and two jump-attack actions. Every method reads and
 * writes per-person records in personRefDt and item records in itemRefDt, and uses the shared
 * updateTime_f gate and updateTimeDelta step. Motion values reach the caller through ref
 * parameters. The jump branches tell an action's first call from later ones by comparing
 * stateActMvPast with stateActMv: on entry they set a starting velocity, and later they apply
 * gravity until landing. Concealed-item throws use beforeThrowConcealItem_f, which is set at
 * animeIndex 0 and cleared when the item spawns.
 */
using UnityEngine;


public partial class RefereeObj : MonoBehaviour
{
	/// <summary>
	/// Lets the person's held item fly: it rewinds the animation, clears the hold, marks the item
	/// eis_Move, collects pose and throw data from three lookups, then places the item beside the
	/// thrower, mirrored by the sign of scale.
	/// </summary>
	private void SetItemThrowDt(
		//debug
		bool charDebug_f,
		Konst._K.enEnemyTypeNo charDebugType,
		//debug
		ref int animIndex,
		ref int animeFr_c,
		int animMax,
		int personNo,
		float posNowX,
		float posNowY,
		float posNowZ,
		float scale
	){
		// Both are ref parameters, so the caller sees the jump to the last animation index at
		// once; for example, animMax 6 gives animIndex 5.
		animIndex = animMax - 1;
		animeFr_c = -4;
		// This must be read before the next line sets the slot to -1, because every later item
		// lookup uses this index.
		int itemNo = this.personRefDt[personNo].possessingItemSNo;
		Konst._K.enItemName enItemNo = this.itemRefDt[itemNo].itemTypeNo;
		// Turns the enum into a zero-based index for GetItemPossAtDt; for example, an enum value
		// of 3 gives itemType 2.
		int itemType = (((int)enItemNo) - 1);
		this.personRefDt[personNo].possessingItemSNo = -1;
		SetLiftDtLItems(itemNo, false);
		SetItemState(itemNo, Konst._K.enItemState.eis_Move);
		SetPossessorStateDt(itemNo, -1, Konst._K.enActMv.eam_normal, 0);
		float hX = 0f;
		float hZ = 0f;
		int llDir = 0;
		int animeIndex = 0;
		int offsetH = 0;
		int offsetSetAnim = 0;
		int getImgNo = 0;
		int animeNum = 0;
		int animeBlinkNum = 0;
		int blink_num = 0;
		GetItemPossAtDt(
			//debug
			charDebug_f,
			(int)charDebugType,
			//debug
			itemType,
			animMax,
			ref animeIndex,
			ref hX,
			ref hZ,
			ref llDir,
			ref offsetH,
			ref offsetSetAnim,
			ref getImgNo,
			ref animeNum,
			ref animeBlinkNum,
			ref blink_num);
		int animHitNum = 0;
		int noHitInterval = 0;
		float hZ2 = 0f;
		float should_have_been_assigned_to_variable = 0f;
		float zero = 0f;
		float vMax = 0f;
		// animHitNum, noHitInterval, hZ2 and the next two values are filled here and then passed
		// by ref again to SetThrowItemDt, so SetThrowingItemDt gets whatever both calls leave.
		// vMax comes only from this call.
		GetItemTypeExternalDt(
			enItemNo,
			ref noHitInterval,
			ref animHitNum,
			ref hZ2,
			ref should_have_been_assigned_to_variable, 
			ref zero,
			ref vMax
		);
		float xDir = 0f;
		SetThrowItemDt(
			//debug
			charDebug_f,
			charDebugType,
			//debug
			enItemNo,
			ref animHitNum,
			ref noHitInterval,
			ref hZ2,
			ref should_have_been_assigned_to_variable,
			ref zero
		);
		
		float relx = 1.0f;
		float rely = 1.0f;
		
		// A negative scale sets both factors to -1: relx mirrors the horizontal offset and the
		// final direction argument, and rely flips the sign of hZ2 handed to SetThrowingItemDt.
		if (scale < 0) {
			relx *= -1;
			rely = -1;
		}
		SetThrowingItemDt(
			itemNo,
			noHitInterval,
			animHitNum,
			hZ2 * rely,
			should_have_been_assigned_to_variable,
			zero,
			vMax,
			personNo
		);
		// Net mapping: only an incoming 1 becomes -1, and every other value, 4 included, ends as
		// 1.
		if (llDir == 4) {
			llDir = 0;
		}
		if ((llDir == 1)) {
			llDir = -1;
		}
		else {
			llDir = 1;
		}
		float itemSi = this.itemRefDt[itemNo].itemSize;
		// The item is centred on its size relative to the hold point. For example, itemSize 16, hX
		// 3 and relx -1 give posNowX + (8 - 3) * 5 * -1 = posNowX - 25 before ChangeDotScale.
		float happY = (ChangeDotScale(posNowX + ((itemSi / 2f) - hX) * 5f * relx));
		float happZ = (ChangeDotScale(posNowZ));
		// The height uses the animHitNum left by the lookups above; for example, animHitNum 4
		// places the item at posNowY + 20.
		SetReleasedItemPos(itemNo,
		                   happY,
		                   ((posNowY + (animHitNum * 5f))),
		                   happZ,
		                   relx);
	}
	/// <summary>
	/// Drops the held item instead of throwing it: it takes the same hold-clearing steps but sets
	/// eis_Drop, collects no throw data, and reads facing from this object's transform scale rather
	/// than from a parameter.
	/// </summary>
	private void SetItemReleaseDt(
		//debug
		bool charDebug_f,
		Konst._K.enEnemyTypeNo charDebugType,
		//debug
		ref int animIndex,
		ref int animeFr_c,
		int animMax,
		int personNo,
		float posNowX,
		float posNowY,
		float posNowZ
	){
		animIndex = animMax - 1;
		animeFr_c = -4;
		int itemNo = this.personRefDt[personNo].possessingItemSNo;
		int itemType = (((int)this.itemRefDt[itemNo].itemTypeNo) - 1);
		this.personRefDt[personNo].possessingItemSNo = -1;
		SetLiftDtLItems(itemNo, false);
		SetItemState(itemNo, Konst._K.enItemState.eis_Drop);
		SetPossessorStateDt(itemNo, -1, Konst._K.enActMv.eam_normal, 0);
		float hX = 0f;
		float hZ = 0f;
		int llDir = 0;
		int offsetH = 0;
		int animeIndex = 0;
		int offsetSetAnim = 0;
		int getImgNo = 0;
		int animeNum = 0;
		int animeBlinkNum = 0;
		int blink_num = 0;
		GetItemPossAtDt(
			//debug
			charDebug_f,
			(int)charDebugType,
			//debug
			itemType,
			animMax,
			ref offsetH,
			ref hX,
			ref hZ,
			ref llDir,
			ref animeIndex,
			ref offsetSetAnim,
			ref getImgNo,
			ref animeNum,
			ref animeBlinkNum,
			ref blink_num
			);
		if (llDir == 4) {
			llDir = 0;
		}
		if (llDir == 1) {
			llDir = -1;
		}
		else {
			llDir = 1;
		}
		float reX = 1.0f;
		// Facing here comes from this component's own localScale.x, while SetItemThrowDt takes the
		// scale as an argument.
		if (base.transform.localScale.x < 0) {
			reX *= -1;
		}
		float itemSi = this.itemRefDt[itemNo].itemSize;
		float happY = (ChangeDotScale(posNowX + ((itemSi / 2f) - hX) * 5 * reX));
		float happZ = (ChangeDotScale(posNowZ));
		// The release height uses hZ from the pose lookup, not a hit count; for example, hZ 3
		// gives posNowY + 15.
		SetReleasedItemPos(
			itemNo,
		    happY,
		    posNowY + (hZ * 5f),
		    happZ,
		    reX);
	}
	
	/// <summary>
	/// Returns true only for eet_Abo, eet_Bru and eet_Kod, and false for every other enemy type.
	/// </summary>
	public bool IsGraspingFrontEnemy(Konst._K.enEnemyTypeNo enemyType)
	{
		bool r_f = false;
		switch(enemyType)
		{
		case Konst._K.enEnemyTypeNo.eet_Abo:
		case Konst._K.enEnemyTypeNo.eet_Bru:
		case Konst._K.enEnemyTypeNo.eet_Kod:
			r_f = true;
			break;
		}
		return r_f;
	}
	
	private void SetMvDataEnmInputPunch(
		Konst._K.enEnemyTypeNo enemyType,
		Konst._K.enActMv stateActMvPast,
		float floorHeight,
		int animeFr_c,
		ref Konst._K.enActMv stateActMv,
		ref float height,
		ref float jumpVy,
		ref float posAddJumpX,
		ref float playerDir,
		int personNo
	){
		switch(enemyType)
		{
		}
	}
	/// <summary>
	/// Applies kick-time motion by enemy type; types not listed leave all ref values unchanged.
	/// </summary>
	private void SetMvDataEnmInputKick(
		Konst._K.enEnemyTypeNo enemyType,
		Konst._K.enActMv stateActMvPast,
		float floorHeight,
		int animeFr_c,
		ref Konst._K.enActMv stateActMv,
		ref float height,
		ref float jumpVy,
		ref float posAddJumpX,
		ref float playerDir,
		int animeIndex,
		float posX,
		float posY,
		float posZ,
		int personNo
	){
		switch(enemyType)
		{
		case Konst._K.enEnemyTypeNo.eet_Wil:
			// Horizontal drift is facing × the Jmp1 horizontal speed × the frame step × 5. If the
			// person is above the floor, FallDown takes over the vertical motion.
			posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
			if (height > floorHeight) {
				FallDown(enemyType, ref stateActMv, ref jumpVy, personNo);
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Cas:
		case Konst._K.enEnemyTypeNo.eet_Sha:
		case Konst._K.enEnemyTypeNo.eet_Soe:
			posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
			if (height > floorHeight) {
				FallDown(enemyType, ref stateActMv, ref jumpVy, personNo);
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Yam:
			// On the first call of the kick state, jumpVy gets the full Jmp1 launch speed,
			// unscaled by the frame step. Later calls subtract gravity scaled by updateTimeDelta.
			if (stateActMvPast != stateActMv) {
				jumpVy = GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5f;
				posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
			}
			else {
				// Landing also needs updateTime_f. When it is false, the else branch runs and
				// gravity keeps building even at or below the floor.
				if ((height <= floorHeight) && (this.updateTime_f == true)) {
					height = floorHeight;
					jumpVy = 0f;
					stateActMv = Konst._K.enActMv.eam_crouch;
				}
				else {
					jumpVy -= GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpGv) * this.updateTimeDelta * 5f;
					posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
				}
			}
			break;
		// しゅりげん
		case Konst._K.enEnemyTypeNo.eet_Ayu:
			// Index 0 arms the one-shot throw flag, so each pass through the animation can spawn
			// at most one item.
			if (animeIndex == 0) {
				this.personRefDt[personNo].beforeThrowConcealItem_f = true;
			}
			// The spawn happens only on frame 0 of index 1, when kDt allows a concealed throw, the
			// update gate is open and the flag is still armed.
			if ((animeFr_c == 0) && (animeIndex == 1) && (this.kDt.IsThrowConcealItem(personNo, false) == true) && (this.updateTime_f == true) && (this.personRefDt[personNo].beforeThrowConcealItem_f == true)) {
				GameObject loadObj = (GameObject)Resources.Load("Prefabs/items_concealed/Item20_C_Shuriken");
				float xDir = 1f;
				if (playerDir < 0) {
					xDir = -1f;
				}
				// The spawn point sits 100 units ahead in the facing direction. For example, posX
				// 100 facing left gives x 0, and posY 50 gives y 42.
				UnityEngine.Vector3 adj_v = new UnityEngine.Vector3(
					posX + 20f * xDir * 5f,
					posY / 5f + 32f,
					posZ);
				GameObject obj = (GameObject)Instantiate(loadObj, adj_v, Quaternion.identity);
				obj.GetComponent<Base02Item>().possessorNo = personNo;
				obj.GetComponent<Base02Item>().Create(xDir);
				// Clearing the flag stops later calls on the same frame-0/index-1 from spawning a
				// second item before index 0 re-arms it.
				this.personRefDt[personNo].beforeThrowConcealItem_f = false;
			}
			break;
		// ブーメラン
		case Konst._K.enEnemyTypeNo.eet_Mas:
		case Konst._K.enEnemyTypeNo.eet_Row:
			if (animeIndex == 0) {
				this.personRefDt[personNo].beforeThrowConcealItem_f = true;
			}
			if ((animeFr_c == 0) && (animeIndex == 1) && (this.kDt.IsThrowConcealItem(personNo, false) == true) && (this.updateTime_f == true) && (this.personRefDt[personNo].beforeThrowConcealItem_f == true)) {
				GameObject loadObj = (GameObject)Resources.Load("Prefabs/items_concealed/Item02_S_Boomerang");
				float xDir = 1f;
				if (playerDir < 0) {
					xDir = -1f;
				}
				// Same gating as the shuriken branch, but the offset ahead is 16 * 5 = 80 units
				// and a different prefab is loaded.
				UnityEngine.Vector3 adj_v = new UnityEngine.Vector3(
					posX + 16f * xDir * 5f,
					posY / 5f + 32f,
					posZ);
				GameObject obj = (GameObject)Instantiate(loadObj, adj_v, Quaternion.identity);
				obj.GetComponent<Base02Item>().possessorNo = personNo;
				obj.GetComponent<Base02Item>().Create(xDir);
				this.personRefDt[personNo].beforeThrowConcealItem_f = false;
			}
			break;
		}
	}
	/// <summary>
	/// Resolves the end of a jump against the floor or a lift gimmick under the person: it either
	/// snaps to floorHeight and crouches, or hands off to FallDown.
	/// </summary>
	private void SetMvDataEnmInputJump(
		Konst._K.enEnemyTypeNo enemyType,
		Konst._K.enActMv stateActMvPast,
		float floorHeight,
		int animeFr_c,
		ref Konst._K.enActMv stateActMv,
		ref float height,
		ref float jumpVy,
		ref float posAddJumpX,
		ref float playerDir,
		int personNo,
		ref float posX,
		ref float posZ,
		ref Konst._K.enActDm stateActDm
	){
		// Grid cells are 40 scaled units wide; for example, a ChangeDotScale result of 85 gives
		// cell 2. Both indices must fall inside stageMapDt's bounds.
		int stepi_x = Mathf.FloorToInt(ChangeDotScale(posX) / (8f * 5f));
		int stepi_z = Mathf.FloorToInt(ChangeDotScale(posZ) / (8f * 5f));
		int stepi_g = this.stgMng.stageMapDt[stepi_z, stepi_x].gimmickNo;
		float haveLift = 0f;
		// A gimmick number of 0 skips the lift lookup, so haveLift stays 0.
		if (stepi_g != 0) {
			haveLift = this.stgMng.GetGimmickLiftDt(stepi_g) / 5f;
		}
		if (haveLift > 0) {
			// The lift value is made relative to the row and rescaled. For example, a lookup of
			// 100 with stepi_z 2 gives 20, then (20 - 16) * 5 = 20.
			haveLift = (haveLift - stepi_z * 8f) * 5;
		}
		// Landing happens when there is no lift and the person is at or below the floor, or when
		// height is strictly between haveLift and haveLift + 80; both cases need updateTime_f.
		// With haveLift 20, a height of 50 lands and a height of 10 falls. In both cases the snap
		// goes to floorHeight, not to the lift height.
		if (((haveLift == 0) && (this.updateTime_f == true) && (height <= floorHeight)) || ((height > haveLift) && (this.updateTime_f == true) && (height < (haveLift + 80)))) {
			height = floorHeight;
			jumpVy = 0f;
			stateActMv = Konst._K.enActMv.eam_crouch;
		}
		else {
			FallDown(enemyType, ref stateActMv, ref jumpVy, personNo);
		}
	}
	private void SetMvDataEnmInputJumpToA(
		Konst._K.enEnemyTypeNo enemyType,
		Konst._K.enActMv stateActMvPast,
		float floorHeight,
		int animeFr_c,
		ref Konst._K.enActMv stateActMv,
		ref float height,
		ref float jumpVy,
		ref float posAddJumpX,
		ref float playerDir,
		int personNo,
		int animeIndex
	)
	{
		// Every listed type runs the parabolic orbit with ejt_JmpN. Types not listed leave the
		// motion unchanged.
		switch(enemyType)
		{
		case Konst._K.enEnemyTypeNo.eet_Abo:
			// Only eet_Abo passes 1 together with its current animeIndex and animeFr_c; the group
			// below passes 0, 0, 0.
			SetPalabOrbit(
				personNo, enemyType, Konst._K.enEnmJumpType.ejt_JmpN, ref stateActMv, stateActMvPast,
				ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c
			);
			break;
		case Konst._K.enEnemyTypeNo.eet_Wil:
		case Konst._K.enEnemyTypeNo.eet_Row:
		case Konst._K.enEnemyTypeNo.eet_Lin:
		case Konst._K.enEnemyTypeNo.eet_LinM:
		case Konst._K.enEnemyTypeNo.eet_Jef:
		case Konst._K.enEnemyTypeNo.eet_Bru:
		case Konst._K.enEnemyTypeNo.eet_Chi:
		case Konst._K.enEnemyTypeNo.eet_Mas:
		case Konst._K.enEnemyTypeNo.eet_Cod:
		case Konst._K.enEnemyTypeNo.eet_Jak:
		case Konst._K.enEnemyTypeNo.eet_Cas:
		case Konst._K.enEnemyTypeNo.eet_Sha:
		case Konst._K.enEnemyTypeNo.eet_Ash:
		case Konst._K.enEnemyTypeNo.eet_Yam:
		case Konst._K.enEnemyTypeNo.eet_Soe:
		case Konst._K.enEnemyTypeNo.eet_Ayu:
		case Konst._K.enEnemyTypeNo.eet_Kod:
		case Konst._K.enEnemyTypeNo.eet_Ex01:
		case Konst._K.enEnemyTypeNo.eet_Ex02:
		case Konst._K.enEnemyTypeNo.eet_Ex03:
		case Konst._K.enEnemyTypeNo.eet_Ex04:
		case Konst._K.enEnemyTypeNo.eet_Ex05:
		case Konst._K.enEnemyTypeNo.eet_Ex06:
		case Konst._K.enEnemyTypeNo.eet_Ex07:
		case Konst._K.enEnemyTypeNo.eet_Ex08:
		case Konst._K.enEnemyTypeNo.eet_Ex09:
		case Konst._K.enEnemyTypeNo.eet_Ex10:
		case Konst._K.enEnemyTypeNo.eet_Ex11:
		case Konst._K.enEnemyTypeNo.eet_Ex12:
			SetPalabOrbit(
				personNo, enemyType, Konst._K.enEnmJumpType.ejt_JmpN, ref stateActMv, stateActMvPast,
				ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 0, 0, 0
			);
			break;
		}
	}
	/// <summary>
	/// Chooses the AJ motion per enemy type: a ground or parabolic orbit with a type-specific jump
	/// table, hand-written jump physics for eet_Chi and eet_Ayu, a fire-bottle throw for eet_Cas
	/// and eet_Sha, or nothing.
	/// </summary>
	private void SetMvDataEnmInputAJ(
		Konst._K.enEnemyTypeNo enemyType,
		Konst._K.enActMv stateActMvPast,
		float floorHeight,
		int animeFr_c,
		int animeIndex,
		ref Konst._K.enActMv stateActMv,
		ref float height,
		ref float jumpVy,
		ref float posAddJumpX,
		ref float playerDir,
		int personNo,
		float posX,
		float posY,
		float posZ
	)
	{	
		switch(enemyType)
		{
		case Konst._K.enEnemyTypeNo.eet_Cod:
			SetGroundOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv,
				           ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Row:
			SetGroundOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv,
				           ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Wil:
		case Konst._K.enEnemyTypeNo.eet_Mas:
			SetGroundOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp3, ref stateActMv,
				           ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Kod:
			// eet_Kod holds still on animation index 0 and only starts its ground orbit from index
			// 1 on.
			if (animeIndex > 0) {
				SetGroundOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv,
				               ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Jak:
			SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv, stateActMvPast,
				          ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Lin:
		case Konst._K.enEnemyTypeNo.eet_LinM:
			SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast,
				          ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Yam:
			SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp3, ref stateActMv, stateActMvPast,
				          ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Chi:
			// On entry, coming from a headbutt either lands at once if already at or below the
			// floor, or relaunches with the Jmp3 vertical speed. Any other previous state launches
			// with Jmp2.
			if (stateActMvPast != stateActMv) {
				if (stateActMvPast == Konst._K.enActMv.eam_headbutt) {
					if ((height <= floorHeight) && (this.updateTime_f == true)) {
						height = floorHeight;
						jumpVy = 0f;
						stateActMv = Konst._K.enActMv.eam_crouch;
					}
					else {
						jumpVy = GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp3, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5f;
					}
				}
				else {
					jumpVy = GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp2, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5f;
				}
				// The entry drift uses the Jmp2 horizontal speed whichever launch branch ran
				// above.
				posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp2, Konst._K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
			}
			else {
				if ((height <= floorHeight) && (this.updateTime_f == true)) {
					height = floorHeight;
					jumpVy = 0f;
					stateActMv = Konst._K.enActMv.eam_crouch;
				}
				else {
					jumpVy -= GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp2, Konst._K.enEnmJumpConst.ejc_JmpGv) * this.updateTimeDelta * 5f;
					posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp2, Konst._K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
				}
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Ayu:
			if (stateActMvPast != stateActMv) {
				// A headbutt entry launches with Jmp3, drifts backwards against the facing
				// direction, and sets hitActionNext_f so the landing turns into a kick.
				if (stateActMvPast == Konst._K.enActMv.eam_headbutt) {
					jumpVy = GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp3, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5f;
					this.personRefDt[personNo].hitActionNext_f = true;
					posAddJumpX = (-1f) * playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp3, Konst._K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
				}
				else {
					jumpVy = GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVy) * 5f;
					posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
				}
			}
			else {
				if ((height <= floorHeight) && (this.updateTime_f == true)) {
					height = floorHeight;
					jumpVy = 0f;
					// The flag is cleared before switching to eam_kick, so only one kick follows
					// each headbutt-started jump.
					if (this.personRefDt[personNo].hitActionNext_f == true) {
						this.personRefDt[personNo].hitActionNext_f = false;
						stateActMv = Konst._K.enActMv.eam_kick;
					}
					else {
						stateActMv = Konst._K.enActMv.eam_crouch;
					}
				}
				else {
					jumpVy -= GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpGv) * this.updateTimeDelta * 5f;
					posAddJumpX = playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp1, Konst._K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
					// While hitActionNext_f is set, the normal Jmp1 drift computed just above is
					// replaced by the backward Jmp3 drift, so the whole airborne arc moves
					// backwards.
					if (this.personRefDt[personNo].hitActionNext_f == true) {
						posAddJumpX = (-1f) * playerDir * GetJpDt(enemyType, personNo, Konst._K.enEnmJumpType.ejt_Jmp3, Konst._K.enEnmJumpConst.ejc_JmpVx) * this.updateTimeDelta * 5f;
					}
				}
			}
			break;
		case Konst._K.enEnemyTypeNo.eet_Abo:
			SetGroundOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp3, ref stateActMv,
				           ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Cas:
		case Konst._K.enEnemyTypeNo.eet_Sha:
			// Passes facing as given; the BJ branch below adds a second, mirrored fire-bottle
			// call.
			SetConcealedItem(Konst._K.enItemName.ein_C_FireBottle, personNo, animeIndex, animeFr_c, 2, 0, playerDir,
				             posX, posY, posZ);
			break;
		case Konst._K.enEnemyTypeNo.eet_Bru:
		case Konst._K.enEnemyTypeNo.eet_Ash:
		case Konst._K.enEnemyTypeNo.eet_Soe:
			break;
		case Konst._K.enEnemyTypeNo.eet_Jef:
			// eet_Jef goes straight to crouch on every call, with no airborne phase.
			stateActMv = Konst._K.enActMv.eam_crouch;
			break;

		}
	}
	/// <summary>
	/// Chooses the BJ motion per enemy type in the same way as the AJ method, adding
	/// per-animation-index tweaks for eet_Abo, eet_Cas, eet_Sha, eet_Ex04 and eet_Ex05.
	/// </summary>
	private void SetMvDataEnmInputBJ(
		Konst._K.enEnemyTypeNo enemyType,
		Konst._K.enActMv stateActMvPast,
		float floorHeight,
		int animeFr_c,
		ref Konst._K.enActMv stateActMv,
		ref float height,
		ref float jumpVy,
		ref float posAddJumpX,
		ref float playerDir,
		float posX,
		float posY,
		float posZ,
		int personNo,
		int animeIndex
	) {
		switch(enemyType)
		{
		case Konst._K.enEnemyTypeNo.eet_Abo:
			// Ground orbit table Jmp4 applies except on animation index 5, which switches to Jmp5.
			Konst._K.enEnmJumpType jumpType = Konst._K.enEnmJumpType.ejt_Jmp4;
			if (animeIndex == 5) {
				jumpType = Konst._K.enEnmJumpType.ejt_Jmp5;
			}
			SetGroundOrbit(personNo, enemyType, jumpType, ref stateActMv,
				           ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Cas:
		case Konst._K.enEnemyTypeNo.eet_Sha:
			SetConcealedItem(Konst._K.enItemName.ein_C_FireBottle, personNo, animeIndex, animeFr_c, 2, 0, playerDir,
				             posX, posY, posZ);
			// Between the two calls the flag is re-armed at index 2, frame 1, and the second call
			// passes 3 and the reversed facing.
			if ((animeIndex == 2) && (animeFr_c == 1)) {
				this.personRefDt[personNo].beforeThrowConcealItem_f = true;
			}
			SetConcealedItem(Konst._K.enItemName.ein_C_FireBottle, personNo, animeIndex, animeFr_c, 3, 0, playerDir * (-1),
				             posX, posY, posZ);
			break;
		case Konst._K.enEnemyTypeNo.eet_Mas:
			SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv, stateActMvPast,
			              ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Jak:
		case Konst._K.enEnemyTypeNo.eet_Yam:
		case Konst._K.enEnemyTypeNo.eet_Soe:
		case Konst._K.enEnemyTypeNo.eet_Ayu:
			SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast,
				          ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Lin:
		case Konst._K.enEnemyTypeNo.eet_LinM:
			SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp3, ref stateActMv, stateActMvPast,
				          ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Cod:
			SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast,
			              ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 1, animeIndex, animeFr_c);
			break;
		case Konst._K.enEnemyTypeNo.eet_Kod:
			SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast,
			              ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir, 0, animeIndex, animeFr_c);
			break;
		case Konst._K.enEnemyTypeNo.eet_Wil:
		case Konst._K.enEnemyTypeNo.eet_Row:
		case Konst._K.enEnemyTypeNo.eet_Jef:
		case Konst._K.enEnemyTypeNo.eet_Bru:
		case Konst._K.enEnemyTypeNo.eet_Ash:
			break;
		case Konst._K.enEnemyTypeNo.eet_Ex03:
			SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp2, ref stateActMv, stateActMvPast,
			              ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Ex04:
			// On index 4, attack hit flags are reset, and for a person whose type is not ept_Enm
			// the player object's newTec_f is raised.
			if (animeIndex == 4) {
				SetInitAtkHitFlags(personNo);
				if (this.personRefDt[personNo].personTypeNo != Konst._K.enPersonTypeNo.ept_Enm) {
					this.personRefDt[personNo].plyObj.newTec_f = true;
				}
			}
			SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv, stateActMvPast,
			              ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Ex06:
			SetPalabOrbit(personNo, enemyType, Konst._K.enEnmJumpType.ejt_Jmp1, ref stateActMv, stateActMvPast,
			              ref jumpVy, ref posAddJumpX, ref height, floorHeight, playerDir);
			break;
		case Konst._K.enEnemyTypeNo.eet_Ex05:
			// Same one-shot shuriken spawn as the eet_Ayu kick branch: armed at index 0, fired on
			// index 1, frame 0.
			if (animeIndex == 0) {
				this.personRefDt[personNo].beforeThrowConcealItem_f = true;
			}
			if ((animeFr_c == 0) && (animeIndex == 1) && (this.kDt.IsThrowConcealItem(personNo, false) == true) && (this.updateTime_f == true) && (this.personRefDt[personNo].beforeThrowConcealItem_f == true)) {
				GameObject loadObj = (GameObject)Resources.Load("Prefabs/items_concealed/Item20_C_Shuriken");
				float xDir = 1f;
				if (playerDir < 0) {
					xDir = -1f;
				}
				UnityEngine.Vector3 adj_v = new UnityEngine.Vector3(
					posX + 20f * xDir * 5f,
					posY / 5f + 32f,
					posZ);
				GameObject obj = (GameObject)Instantiate(loadObj, adj_v, Quaternion.identity);
				obj.GetComponent<Base02Item>().possessorNo = personNo;
				obj.GetComponent<Base02Item>().Create(xDir);
				this.personRefDt[personNo].beforeThrowConcealItem_f = false;
			}
			break;
		}
	}
}
