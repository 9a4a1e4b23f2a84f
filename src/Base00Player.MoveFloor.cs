/*
 * Works out each frame where a player character may move on the tile-based stage floor, then
 * commits the new position. SetMoveDt builds the target nextX/nextZ from jump, walk and conveyor
 * offsets. It then cuts that target back against edge tiles, walls, beams, higher steps, ladders
 * and the camera's visible area, and writes posNow. SetMoveOnEdge writes heightEast/heightWest and
 * the inChipX/inChipZ fields, and the SetEdgeEast/SetEdgeWest helpers and a later branch of
 * SetMoveDt read them, so it must run before those. SetSpInputZ turns a reserved special-attack
 * input plus a depth-stick tilt into a new action state, picked per character type.
 */
using UnityEngine;
using System.Linq.Expressions;

using System;	//Attribute
using System.Reflection;	//MethodInfo

public partial class Base00Player : MonoBehaviour {
	/// <summary>
	/// Returns without effect unless a special attack is reserved, time is running and the person
	/// holds no item (possessingItemSNo below 0). It only acts when the depth axis is tilted, the
	/// current state passes IsStandAtkForSpInput and the attack was entered without a direction.
	/// Button A or B then picks headbutt or crouch, depending on the character type.
	/// </summary>
	void SetSpInputZ( float joyMz ){
		if ( inputSpAtkReserved_f == false )
			return;
		if ( refObj.updateTime_f == false )
			return;
		if ( refObj.personRefDt[personNo].possessingItemSNo >= 0 )
			return;
		
		if ( IsStandAtkForSpInput( stateActMv ) && nonDirInputAttack_f == true && joyMz != 0.0f )
		{
			switch( charDebugType )
			{
				// Abo and Bru map A to headbutt and B to crouch; the listed group maps either
				// button to crouch; any type not listed keeps its state.
				case Konst._K.enEnemyTypeNo.eet_Abo:
					if ( inputtingA_f == true )
						SetNewStateFromByPassCtrl( Konst._K.enActMv.eam_headbutt, false );
					else if ( inputtingB_f == true )
						SetNewStateFromByPassCtrl( Konst._K.enActMv.eam_crouch, false );
					break;
				case Konst._K.enEnemyTypeNo.eet_Jef:
				case Konst._K.enEnemyTypeNo.eet_Chi:
				case Konst._K.enEnemyTypeNo.eet_Jak:
				case Konst._K.enEnemyTypeNo.eet_Cas:
				case Konst._K.enEnemyTypeNo.eet_Sha:
				case Konst._K.enEnemyTypeNo.eet_Ash:
				case Konst._K.enEnemyTypeNo.eet_Soe:
				case Konst._K.enEnemyTypeNo.eet_Kod:
					if ( inputtingA_f == true || inputtingB_f == true )
						SetNewStateFromByPassCtrl( Konst._K.enActMv.eam_crouch, false );
					break;
				case Konst._K.enEnemyTypeNo.eet_Yam:	//キックはできない
					// The nested if makes Yam ignore the input entirely while already kicking.
					if ( stateActMv != Konst._K.enActMv.eam_kick )
					if ( inputtingA_f == true || inputtingB_f == true )
						SetNewStateFromByPassCtrl( Konst._K.enActMv.eam_crouch, false );
					break;
				case Konst._K.enEnemyTypeNo.eet_Bru:
					if ( inputtingA_f == true )
						SetNewStateFromByPassCtrl( Konst._K.enActMv.eam_headbutt, false );
					else if ( inputtingB_f == true )
						SetNewStateFromByPassCtrl( Konst._K.enActMv.eam_crouch, false );
					break;
			}
		}
	}
	/// <summary>
	/// Passing false clears inputSpAtkReserved_f, so one reservation yields at most one state
	/// change through this path.
	/// </summary>
	void SetNewStateFromByPassCtrl( Konst._K.enActMv state, bool change_f ){
		stateActMv = state;
		inputSpAtkReserved_f = change_f;
	}

	/// <summary>
	/// height is the body's current height and floorHeight the floor under it. The method reads and
	/// writes the nextX/nextZ fields and posNow, and finishes by updating chipArrNo.
	/// </summary>
	void SetMoveDt( float joyMz, float height, float floorHeight)
	{
		// Map chip indices run 0..mapChipMax-1, and the map's row index is inverted: row = endZ -
		// chipZ. For example, with mapChipMax_Z 20 and chipZ 3, the row is 16.
		int endX = stgMng.mapChipMax_X-1;
		int endZ = stgMng.mapChipMax_Z-1;
		int posNowChipX = Mathf.FloorToInt(ChangeDotScale(posNow.x)/TEQ_SPEEDX_SOBUT);
		int posNowChipZ = Mathf.FloorToInt(ChangeDotScale(posNow.z)/TEQ_SPEEDX_SOBUT);
		// Conveyor push is dropped while input is denied, while airborne (height above
		// floorHeight) or while time is stopped.
		float conveySpeed = stgMng.GetConveyerSpeed(posNowChipX, posNowChipZ);
		if (stgMng.GetDenyInput(personNo))
			conveySpeed = 0.0f;
		if (height > floorHeight)
			conveySpeed = 0.0f;
		else if (refObj.updateTime_f == false)
			conveySpeed = 0.0f;

		// Marks the tile the player stands on as a recovery point.
		stgMng.SetRecoverPointFlag (posNowChipX, posNowChipZ);

		float posAddJumpX = posAddJump.x;
		if (charDebug_f == true && refObj.updateTime_f == false)
			posAddJumpX = 0.0f;
		// The X target sums the jump offset, the move offset and the conveyor push; Z gets no jump
		// or conveyor term.
		nextX = posNow.x + posAddJumpX + posAddMove.x + conveySpeed;
		if( refObj.updateTime_f == true )
		{
			if (stgNo == Konst._K.enStageSeq.ess_01_2)
			{
				if ( stgMng.GetDenyInput( personNo ) == true )
				{
					// On stage ess_01_2 while input is denied, the player's offset from liftPosX
					// is stored while the ship waits. Once it starts, X follows the lift by that
					// same offset.
					if ( stgMng.stageMatGmDt[2].shipWait_f == true )
						posShipXDist = posNow.x - stgMng.stageMatGmDt[2].liftPosX;
					else if ( stgMng.stageMatGmDt[2].shipStart_f == true )
						nextX = stgMng.stageMatGmDt[2].liftPosX + posShipXDist;
				}
				if ( stgMng.GetStgAreaNo() == 2 )	//船到着後
				{
					// After arrival, liftPosX is pinned and the player is pushed to a fixed X one
					// tile to the right.
					if ( stgMng.stageMatGmDt[2].liftPosX >= 8040.0f && nextX < 8080.0f )
					{
						stgMng.stageMatGmDt[2].liftPosX = 8040.0f;
						nextX = 8080.0f;	//1マス右の座標移動OK
					}
				}
			}
		}

		nextZ = posNow.z + posAddMove.z;
		float nextChipX = Mathf.FloorToInt(ChangeDotScale(nextX)/TEQ_SPEEDX_SOBUT);
		float nextChipZ = Mathf.FloorToInt(ChangeDotScale(nextZ)/TEQ_SPEEDX_SOBUT);

		bool nextChipEdge_f;
		// The next chip column is clamped into 0..endX for the edge lookup, so a target past
		// either map end reads the end column.
		if (nextChipX > endX)
			nextChipEdge_f = stgMng.GetMapChipProp(endX, (endZ - (int)nextChipZ), Konst._K.enMapChipProp.emp_edge);
		else if (nextChipX < 0)
			nextChipEdge_f = stgMng.GetMapChipProp(0, (endZ - (int)nextChipZ), Konst._K.enMapChipProp.emp_edge);
		else nextChipEdge_f = stgMng.GetMapChipProp((int)nextChipX, (endZ - (int)nextChipZ), Konst._K.enMapChipProp.emp_edge);
		// Edge flags of the east and west neighbours are read only where such a neighbour exists
		// inside the map.
		bool chipEastEdge_f = false, chipWestEdge_f = false;
		if (posNowChipX < endX)
			chipEastEdge_f = stgMng.GetMapChipProp(posNowChipX+1, endZ - posNowChipZ, Konst._K.enMapChipProp.emp_edge);
		if (posNowChipX > 0)
			chipWestEdge_f = stgMng.GetMapChipProp(posNowChipX-1, endZ - posNowChipZ, Konst._K.enMapChipProp.emp_edge);
		nowChipEdge_f = stgMng.GetMapChipProp (posNowChipX, endZ - posNowChipZ, Konst._K.enMapChipProp.emp_edge);
		bool xGo_f = false, xBack_f = false, zGo_f = false, zBack_f = false;
		bool eastEdge_f = mapChip.eastEdge_f, westEdge_f = mapChip.westEdge_f;
		bool northEdge_f = mapChip.northEdge_f, southEdge_f = mapChip.southEdge_f;
		if (posNow.x < nextX) xGo_f = true;
		if (posNow.x > nextX) xBack_f = true;
		if (posNow.z < nextZ) zGo_f = true;
		if (posNow.z > nextZ) zBack_f = true;
		bool eastEdgeX=false, westEdgeX=false, northEdgeZ=false, southEdgeZ=false;
		if (xGo_f  && eastEdge_f)  eastEdgeX  = true;
		if (xBack_f && westEdge_f) westEdgeX  = true;
		if (zGo_f  && northEdge_f) northEdgeZ = true;
		if (zBack_f && southEdge_f) southEdgeZ = true;
		// Moving diagonally into a corner whose both sides are edges forces nowChipEdge_f true, so
		// the edge handling below runs.
		if ((eastEdgeX && northEdgeZ) || (westEdgeX && northEdgeZ) || (eastEdgeX && southEdgeZ) || (westEdgeX && southEdgeZ) ) 
			nowChipEdge_f = true;

		if (nowChipEdge_f == true || nextChipEdge_f == true || chipEastEdge_f == true || chipWestEdge_f == true)
		{
			SetMoveOnEdge(nowChipEdge_f, nextChipEdge_f, chipEastEdge_f, chipWestEdge_f);
		}

		// In the plain-floor case, a wall taller than the player stops eastward crossing just
		// inside the current chip. Chips span 8*5 = 40 units here, so with enPNowChipX 4 the clamp
		// is 5*40 - 5 = 195.
		int enPNowChipX = Mathf.FloorToInt (ChangeDotScale (posNow.x) / TEQ_SPEEDX_SOBUT);
		int enNextChipX = Mathf.FloorToInt (ChangeDotScale (nextX) / TEQ_SPEEDX_SOBUT);
		if (nowChipEdge_f == false && nextChipEdge_f == false) {
			if (enPNowChipX < enNextChipX) {
				if ((stgMng.GetMapChipHeight (enNextChipX + 1, endZ - posNowChipZ) * 8 + stgMng.lowestFloor) * 5 > posNow.y) {
					nextX = (enPNowChipX + 1) * 8 * 5 - 5;
				}
			}
			if (enPNowChipX > enNextChipX) {
				if (mapChip.west > posNow.y)
					nextX = enPNowChipX * 8 * 5;
			}
			// Within one chip, a differing east or west height acts as a wall at half-chip
			// distance from the neighbour. With enNextChipX 4, the east limit is (5*8-4)*5 = 180,
			// and X is held at 175.
			if (enPNowChipX == enNextChipX) {
				{
					float pos;
					if (mapChip.east != mapChip.center)
					{
						pos = ((enNextChipX + 1) * 8 - 4) * 5;
						if (nextX >= pos && mapChip.east > posNow.y)
							nextX = pos - 5;
					}
				}
				if (mapChip.west != mapChip.center)
				{
					float pos = ((enNextChipX - 1) * 8 + 4) * 5;
					if (nextX <= pos && mapChip.west > posNow.y)
						nextX = pos + 5;
				}
			}
		}

		// A step spanning more than one chip is scanned chip by chip. It stops at the first chip
		// that is an edge with a tall chip behind it, or a non-edge taller than the player.
		int distX = (int)nextChipX - posNowChipX;
		if ( distX > 1 )//速度によっては、エッジ上に移動する可能性があるので移動処理追加
		{
			if ( nowChipEdge_f == true )
			{
				nextX = posNow.x;
			}
			else
			{
				for( int i=0; i<distX; i++ )
				{
					bool chkEdgeX = false;
					bool chkBeamX = false;

					if( stgMng.GetMapChipProp( posNowChipX + i+1, (endZ - (int)nextChipZ), Konst._K.enMapChipProp.emp_edge ) == true )
					{
						if( (stgMng.GetMapChipHeight( posNowChipX + i+2, (endZ - (int)nextChipZ) ) * 8 + stgMng.lowestFloor) * 5 > posNow.y )
						{
							chkEdgeX = true;
						}
					}
					else if( (stgMng.GetMapChipHeight( posNowChipX + i+1, (endZ - (int)nextChipZ) ) * 8 + stgMng.lowestFloor) * 5 > posNow.y )
					{
						chkBeamX = true;
					}

					if ( chkEdgeX == true || chkBeamX == true )
					{
						// Stops at the east side of the last free chip: with posNowChipX 4 and i
						// 1, ((5)*8+7)*5 = 235.
						nextX = ( (posNowChipX + (i)) * 8 + 7 ) * 5;
						break;
					}
				}
			}
		}
		else if (distX < -1) 
		{
			if(nowChipEdge_f == true) 
			{
				nextX = posNow.x;
			}
			else 
			{
				distX *= -1;
				for( int i=0; i<distX; i++ )
				{
					bool chkEdgeX = false;
					bool chkBeamX = false;
					// Stepping past column 0 counts as a wall.
					if( posNowChipX-i-1 < 0 )
					{
						chkBeamX = true;
					}
					else if( stgMng.GetMapChipProp( posNowChipX-i-1, (endZ-(int)nextChipZ), Konst._K.enMapChipProp.emp_edge ) == true )
					{
						if( (stgMng.GetMapChipHeight( posNowChipX-i-2, ( endZ - (int)nextChipZ ) ) * 8 + stgMng.lowestFloor) * 5 > posNow.y )
						{
							chkEdgeX = true;
						}
					}
					else if( ( stgMng.GetMapChipHeight( posNowChipX-i-1, (endZ - (int)nextChipZ) ) * 8 + stgMng.lowestFloor ) * 5 > posNow.y )
					{
						chkBeamX = true;
					}

					if ( chkEdgeX == true || chkBeamX == true )
					{
						// Stops at the west boundary of the last free chip: with posNowChipX 4 and
						// i 1, 3*40 = 120.
						nextX = ( posNowChipX - (i   ) ) * 8 * 5;
						break;
					}
				}
			}
		}

		// When not on a ladder, Z movement is checked against the north/south heights and beams,
		// and diagonal moves against the corner heights.
		if (stateActMv != Konst._K.enActMv.eam_ladder)
		{
			ladderAddArr = 0;

			int proNextChipZ = Mathf.FloorToInt(ChangeDotScale(nextZ)/TEQ_SPEEDX_SOBUT);
			if (nowChipEdge_f == false && nextChipEdge_f == false)
			{
				if ((posNowChipZ < proNextChipZ && mapChip.north > posNow.y) 
				||	(posNowChipZ > proNextChipZ && mapChip.south > posNow.y)
				||	(posNowChipZ > proNextChipZ && mapChip.south < posNow.y) )
				{
					nextZ = posNow.z;
				}
			}
			else
			{
				if (posNowChipZ < proNextChipZ && mapChip.north > posNow.y)	nextZ = posNow.z;
				if (posNowChipZ > proNextChipZ && mapChip.south < posNow.y)	nextZ = posNow.z;
			}
			// A north beam at the same height as the centre still blocks northward chip changes.
			if (posNowChipZ < proNextChipZ && mapChip.north == mapChip.center && mapChip.northBeam_f == true) {
				nextZ = posNow.z;	
			}

			bool chipEastEdgeX = false, chipWestEdgeX = false, eastEdgeZ = false, westEdgeZ = false;
			if (posNowChipX < enNextChipX) chipEastEdgeX  = true;
			if (posNowChipX > enNextChipX) chipWestEdgeX  = true;
			if (posNowChipZ < proNextChipZ) eastEdgeZ = true;
			if (posNowChipZ > proNextChipZ) westEdgeZ = true;
			// A diagonal chip change into a corner taller than the player first cancels both axes
			// if the blocked corner is north. Otherwise it cancels only the axis whose side is
			// higher; with a north edge, X is slid by the in-chip Z offset.
			if ((chipEastEdgeX && eastEdgeZ && mapChip.NEast > posNow.y) || (chipWestEdgeX && eastEdgeZ && mapChip.NWest > posNow.y)
				|| (chipEastEdgeX && westEdgeZ && mapChip.SEast > posNow.y) || (chipWestEdgeX && westEdgeZ && mapChip.SWest > posNow.y))
			{
				if ((mapChip.NEast > posNow.y && posNow.x < nextX && posNow.z < nextZ) || (mapChip.NWest > posNow.y && posNow.x > nextX && posNow.z < nextZ))
				{
					nextX = posNow.x;
					nextZ = posNow.z;
				}
				else if ((mapChip.east > posNow.y && posNow.x < nextX) || (mapChip.west > posNow.y && posNow.x > nextX))
					nextX = posNow.x;
				else if ((mapChip.north > posNow.y && posNow.z < nextZ) || (mapChip.south > posNow.y && posNow.z > nextZ))
					nextZ = posNow.z;
				else if (mapChip.northEdge_f == true)
				{
					// margeN is 6 minus the in-chip Z offset, 0..7, so it ranges from 6 down to
					// -1.
					int margeN = 6 - ((int)ChangeDotScale(nextZ)/5) % 8;
					if (posNow.y == heightWest || posNow.y < heightEast)
						nextX = ((nextChipX - 1)*8 + margeN) * 5;
				}
				else
				{
				}
			}
		}
		else
		{
			// On a ladder the stick's depth axis climbs: with updateTimeDelta 0.02 and joyMz 1, Y
			// rises by 45*0.02*1*5 = 4.5.
			posNow.y = posNow.y + 45 * refObj.updateTimeDelta * joyMz * 5;

			float ladLow = mapChip.ladderLow;
			// A ladder whose bottom is on a beam has its low limit snapped down to a chip
			// boundary.
			if (mapChip.ladderLowBeam_f == true)	ladLow = Mathf.FloorToInt(mapChip.ladderLow / TEQ_SPEEDX_SOBUT) * 8 * 5;

			// Past the top, the climb ends: Y is pinned to ladderHi, the state returns to normal
			// and Z steps forward by 5.
			if (posNow.y > mapChip.ladderHi)
			{
				posNow.y = mapChip.ladderHi;
				stateActMv = Konst._K.enActMv.eam_normal;
				mapChip.ladder_f = false;
				mapChip.ladderLowBeam_f = false;
				nextZ = ChangeDotScale (posNow.z) + 5;
				if (ladderAddArr > 1) {
					posNow.y = mapChip.ladderHi - ladderAddArr * TEQ_SPEEDX_SOBUT;
					nextZ = ChangeDotScale (posNow.z / 8) * 8 + ladderAddArr * TEQ_SPEEDX_SOBUT;
				}
			}
			else if (posNow.y <= ladLow)
			{
				posNow.y = ladLow;
				int ladNo = stgMng.stageMapDt[(endZ - (int)nextChipZ), posNowChipX].ladderNo;
				if (Application.loadedLevelName == "Stage06-2"
				&& (ladNo == 4 || ladNo == 5) )
				{
					posNow.y = 2690.0f;
				}
				else if (Application.loadedLevelName == "Stage07-2")
				{
					switch (ladNo)
					{
						case 3:		posNow.y = 8130.0f;	break;
					}
				}
				else if (Application.loadedLevelName == "Stage10-2") {
					switch (ladNo)
					{
						case 2:		posNow.y = 3250.0f;	break;
					}
				}
				stateActMv = Konst._K.enActMv.eam_normal;
				nextZ = ChangeDotScale(posNow.z) - 5;
				mapChip.ladder_f = false;
				if (mapChip.ladderLowBeam_f == true)
				{
					nextZ = (Mathf.FloorToInt(ChangeDotScale(posNow.z) +1) / 8f) * 8f;
				}
				mapChip.ladderLowBeam_f = false;
				// When the lowest ladder overlaps, Z is placed relative to the stored
				// lowestLadderPosZ.
				if ( lowsetLadderOverlap_f == true )
				{
					nextZ = ChangeDotScale( lowestLadderPosZ ) + 7*5;
				}
				if (ladderAddArr > 1)
				{
					nextX = posLadderX;
				}
			}
		}

		// While still climbing, X and Z are locked to the ladder's column; posNow.x is snapped too
		// if the computed X drifted.
		if (stateActMv == Konst._K.enActMv.eam_ladder)
		{
			nextZ = posLadderZ;
			if (nextX != posLadderX)
			{
				posNow.x = posLadderX;
			}
			nextX = posLadderX;
		}

		//戻し処理判定用Flag
		int stgAreaNo = stgMng.GetStgAreaNo();
		bool posNowXBack = false, posNowXGo = false;
		if (posNow.x < nextX)	posNowXGo = true;
		else if(posNow.x > nextX)	posNowXBack = true;
		// Step-up check: walking or carrying into a chip that is both higher than the current chip
		// and above the player's Y cancels the move on both axes.
		int next_chipX = (int)(Mathf.FloorToInt(ChangeDotScale(nextX))/TEQ_SPEEDX_SOBUT);
		int next_chipZ = (int)(Mathf.FloorToInt(ChangeDotScale(nextZ))/TEQ_SPEEDX_SOBUT);
		int nextChipHeight = stgMng.GetMapChipHeight(next_chipX, (endZ - next_chipZ));
		int posChipHeight = stgMng.GetMapChipHeight(posNowChipX, (endZ - posNowChipZ));
		// Chip height in world units is (height*8 + lowestFloor)*5, e.g. height 3 with lowestFloor
		// 0 gives 120.
		float nextHeight = (nextChipHeight * 8 + stgMng.lowestFloor) * 5;
		bool floor_f = false;
		if(nextHeight > posNow.y && nextChipHeight > posChipHeight){
			floor_f = true;
		}
		if (floor_f == true)
		{
			if (stateActMv == Konst._K.enActMv.eam_walk || stateActMv == Konst._K.enActMv.eam_carryWalk) {
				nextX = posNow.x;
				nextZ = posNow.z;
			}
		}

		// The horizontal move is skipped when it would carry the player past the camera's side
		// margin in the direction of travel. Without a beam that margin is 80 inside the 960
		// half-width, and there is another margin while damaged off a south beam.
		if( ( (mapChip.beam_f == false && goCam.transform.position.x + 960.0f - 80 < nextX && posNowXGo == true) || (mapChip.beam_f == false && goCam.transform.position.x - 960.0f + 80 > nextX && posNowXBack == true) ) //camera幅外は描画しない
		||	( (mapChip.beam_f == true  && goCam.transform.position.x + 960.0f - TEQ_SPEEDX_SOBUT < nextX && posNowXGo == true) || (mapChip.beam_f == true  && goCam.transform.position.x - 960.0f + TEQ_SPEEDX_SOBUT > nextX && posNowXBack == true) ) //camera幅外は描画しない
		||	((stateActDm != Konst._K.enActDm.ead_normal && mapChip.southBeam_f == false && goCam.transform.position.x + 960.0f - 80 < nextX && posNowXGo == true) || (stateActDm != Konst._K.enActDm.ead_normal && mapChip.southBeam_f == false && goCam.transform.position.x - 960.0f + 80 > nextX && posNowXBack == true) ) //camera幅外は描画しない
		){
		}
		else
		{
			// X is committed only inside the map's open range; otherwise staX stays 0 and posNow.x
			// unchanged. SetPosXOutOfWall then receives the move direction and start X.
			float dirX = Mathf.Sign(nextX - posNow.x);
			float staX = 0.0f;
			if ( nextX > 0.0f && nextX < (stgMng.mapChipMax_X-1) * TEQ_SPEEDX_SOBUT )
			{
				staX = posNow.x;
				posNow.x = nextX;
			}

			stgMng.SetPosXOutOfWall(stateActMv, ref posNow.x, posNow.y, posNow.z, dirX, staX);
		}

		// The allowed screen band runs from camera Y + 220 down to camera Y - 380. A player's
		// screen height is taken as posNow.y + posNow.z.
		float plyDispTopPosY = goCam.transform.position.y + 540.0f - 320;
		float plyDispBtmPosY = goCam.transform.position.y - 540.0f + 160;
		bool midSeaFlow_f = false;
		int chipNoX = posNowChipX;
		int areaNo = stgMng.mapChipMax_Z-1 - (int)posNowChipZ;
		// In stage ess_06_2, one gimmick number on the current tile turns off the ladder screen
		// clamp below.
		if ( chipNoX >= 0 && areaNo >= 0 )	if ( stgMng.GetStageSeqNo( Application.loadedLevelName ) == Konst._K.enStageSeq.ess_06_2 )
		if ( stgMng.stageMapDt[areaNo,chipNoX].gimmickNo == 14 )
			midSeaFlow_f = true;
		bool camposWait_f = false;
		float posBehind = 0.0f;
		// With two players, the partner is the other of persons 0 and 1. If the partner is above
		// the top of the band, this player waits.
		if ( midCamPos_f == true )
		{
			Base00Player partner;
			if ( personNo == 0 )	partner = refObj.personRefDt[1].plyObj;
			else					partner = refObj.personRefDt[0].plyObj;
			posBehind = partner.posNow.y + partner.posNow.z;

			posBehind += TEQ_SPEEDX_SOBUT;

			if ( plyDispTopPosY < posBehind )
				camposWait_f = true;
		}
		bool ladderDispCtrl_f = false;
		if (stateActMv == Konst._K.enActMv.eam_ladder && midSeaFlow_f == false)
		{
			// A ladder climb that leaves the screen band, or a climber waiting for the partner, is
			// countered by subtracting the same climb step that was applied earlier.
			if (plyDispTopPosY < posNow.y + posNow.z
			||	plyDispBtmPosY > posNow.y + posNow.z
			||	camposWait_f == true		//二人目以降は前の子達が出力するまで待機
			)
			{
				ladderDispCtrl_f = true;
				bool topPosX_f = false;
				if ( goCam.transform.position.y - 540.0f + TEQ_SPEEDX_SOBUT > posDisp.y ) topPosX_f = true;

				if ( (plyDispTopPosY < posNow.y + posNow.z && joyMz > 0.0f)
				||	 (plyDispBtmPosY > posNow.y + posNow.z && joyMz < 0.0f)
				||	 (plyDispTopPosY < posBehind         && joyMz < 0.0f)	//リフト待機上昇を抑制
				||	 (topPosX_f == true && joyMz <= 0.0f)
				)
				{
					float posNowAndLadderHeight = posNow.y + posNow.z + 45f;
					if(plyDispTopPosY < posNowAndLadderHeight && joyMz < 0.0f)
					{
					}
					else
					{
						posNow.y = posNow.y - 45 * refObj.updateTimeDelta * joyMz * 5;
						posNow.z = nextZ;
					}
					if ( topPosX_f )
					{
						posNow.y = posNow.y - 45 * refObj.updateTimeDelta * joyMz * 5;
						posNow.z = nextZ;
					}
				}
			}
		}
		if (ladderDispCtrl_f == false)
		{
			// Near the bottom of the view, moving toward the camera (joyMz below 0) keeps Z. On an
			// edge tile whose east side is above the floor, Z is held unless joyMz is negative,
			// and eastward X is held.
			if ( goCam.transform.position.y - 540.0f + TEQ_SPEEDX_SOBUT > posDisp.y
			&&   joyMz < 0.0f
			)
			{
				nextZ = posNow.z;
			}
			else if (mapChip.edge_f == true && mapChip.east > floorHeight)
			{
				if ( joyMz >= 0.0f )	nextZ = posNow.z;
				if ( nextX >= posNow.x ) nextX = posNow.x;
			}
			posNow.z = nextZ;
		}
		// The gimmick number of the current tile is passed to the stage manager each frame.
		gimmick_I = stgMng.stageMapDt[endZ - posNowChipZ, posNowChipX].gimmickNo;
		stgMng.ChangeSceneDt(gimmick_I);

		// chipArrNo stores the target's chip column and its inverted map row.
		chipArrNo = new Vector2((float)Mathf.FloorToInt(ChangeDotScale(nextX)/TEQ_SPEEDX_SOBUT), 
			(float)(stgMng.mapChipMax_Z-1-Mathf.FloorToInt(ChangeDotScale(nextZ)/TEQ_SPEEDX_SOBUT)));
	}

	public void SetOnlineDebugMsg( string dbgMsg )
	{
	}

	/// <summary>
	/// Edge handling depends on which of the east or west neighbour is higher. Heights are read
	/// around the current chip when standing on an edge, else around the target chip. Beyond either
	/// map end the height is 999 chips, which acts as an unclimbable wall.
	/// </summary>
	void SetMoveOnEdge(bool nowChipEdge_f, bool nextChipEdge_f, bool chipEastEdge_f, bool chipWestEdge_f)
	{
		//現在位置(浮遊値)
		int fLtNowChipX = (int)Mathf.FloorToInt(ChangeDotScale(posNow.x)/TEQ_SPEEDX_SOBUT);
		int fLtNowChipZ = (int)Mathf.FloorToInt(ChangeDotScale(posNow.z)/TEQ_SPEEDX_SOBUT);

		//移動先座標(浮遊値)
		int fLtNextChipX = (int)Mathf.FloorToInt(ChangeDotScale(nextX)/TEQ_SPEEDX_SOBUT);
		int fLtNextChipZ = (int)Mathf.FloorToInt(ChangeDotScale(nextZ)/TEQ_SPEEDX_SOBUT);
		// inChipX/inChipZ are the target's offset inside its chip, 0..7 in steps of 5 units; for a
		// scaled X of 137, 137/5 = 27 and 27 % 8 = 3.
		inChipX = (int)(ChangeDotScale(nextX)/5.0f) % 8;
		inChipZ = (int)(ChangeDotScale(nextZ)/5.0f) % 8;

		//マップチップがエッジ上、マップチップから次のエッジへの移動
		float heightChipEast, heightChipWest;

		//端処理
		int stageEndX = stgMng.mapChipMax_X-1;
		int stageEndZ = stgMng.mapChipMax_Z-1;
		int arrChipX = (int)fLtNextChipX;
		int arrChipZ = (int)fLtNextChipZ;
		if(nowChipEdge_f == true){
			arrChipX = (int)fLtNowChipX;
			arrChipZ = (int)fLtNowChipZ;
		}
		if(fLtNextChipX >= stageEndX){
			heightChipEast = 999;
		}else{
			heightChipEast = stgMng.GetMapChipHeight(arrChipX + 1, stageEndZ - arrChipZ);
		}
		if(fLtNextChipX <= 0){
			heightChipWest = 999;
		}else{
			heightChipWest = stgMng.GetMapChipHeight(arrChipX - 1, stageEndZ - arrChipZ);
		}

		heightEast = (heightChipEast *  8 + stgMng.lowestFloor) * 5;
		heightWest = (heightChipWest *  8 + stgMng.lowestFloor) * 5;

		bool setPos_f = false;
		if (nowChipEdge_f == false && chipEastEdge_f == true)
			setPos_f = true;
		// Leaving a non-edge chip toward an east edge on both axes cancels the X part.
		if (setPos_f == true && posNow.x != nextX && posNow.z != nextZ)	//西側にエッジがなく,東側にエッジがあり,西から東に上移動
		{
			nextX = posNow.x;
		}
		else if (heightEast > heightWest)			//東の方が高い
		{
			
			// Each height case branches on which axes change: X only, Z only, or both. Diagonal
			// moves first drop X and recompute the in-chip X before choosing a rule.
			if (nextZ != posNow.z || nextX != posNow.x) {

				if (nextZ == posNow.z && nextX != posNow.x) {

					if (nextZ == posNow.z) {		//上移動

						if (stgMng.GetMapChipProp((int)fLtNextChipX, stageEndZ - (int)fLtNextChipZ, Konst._K.enMapChipProp.emp_edge)) { //遷移先のエッジ
							SetEdgeEast(inChipX, inChipZ, fLtNextChipX, fLtNextChipZ, ref nextX, ref nextZ, false);										//遷移先が上エッジであれば横
						}else if (stgMng.GetMapChipProp((int)fLtNowChipX, stageEndZ - (int)fLtNowChipZ, Konst._K.enMapChipProp.emp_edge)) {//現在座標のエッジ（currentChip）
							if (fLtNowChipX == fLtNextChipX)
								SetEdgeEast(inChipX, inChipZ, fLtNextChipX, fLtNextChipZ, ref nextX, ref nextZ, false);										//上移動した際に同じマップチップ上であれば横
							else if (stgMng.GetMapChipHeight((int)fLtNextChipX, stageEndZ - (int)fLtNextChipZ) > posNow.y) {		//遷移先の固定ブロック
								nextX = posNow.x;
							}
						}
					}

				}else if (nextZ != posNow.z && nextX == posNow.x) {

					if (stgMng.GetMapChipProp((int)fLtNextChipX, stageEndZ - (int)fLtNextChipZ, Konst._K.enMapChipProp.emp_edge)) {
						// Swapping the X and Z arguments reuses SetEdgeEast for motion mainly
						// along Z.
						SetEdgeEast(inChipZ, inChipX, fLtNextChipZ, fLtNextChipX, ref nextZ, ref nextX, false);
					}else if (stgMng.GetMapChipProp((int)fLtNowChipX, stageEndZ - (int)fLtNowChipZ, Konst._K.enMapChipProp.emp_edge)) {
						if (fLtNowChipZ == fLtNextChipZ)
							SetEdgeEast(inChipZ, inChipX, fLtNextChipZ, fLtNextChipX, ref nextZ, ref nextX, false);
						else if (nextZ > posNow.z)
							nextZ = posNow.z;
					}

				}else if (nextZ != posNow.z && nextX != posNow.x) {

					nextX = posNow.x;
					fLtNextChipX = Mathf.FloorToInt(ChangeDotScale(nextX)/TEQ_SPEEDX_SOBUT);
					inChipX = (int)(ChangeDotScale(nextX)/5.0f) % 8;

					if (stgMng.GetMapChipProp((int)fLtNextChipX, stageEndZ - (int)fLtNextChipZ, Konst._K.enMapChipProp.emp_edge)) {
						SetEdgeEast(inChipX, inChipZ, fLtNextChipX, fLtNextChipZ, ref nextX, ref nextZ, true);
					}else if (stgMng.GetMapChipProp((int)fLtNowChipX, stageEndZ - (int)fLtNowChipZ, Konst._K.enMapChipProp.emp_edge)) {
						if (fLtNowChipZ == fLtNextChipZ)
							SetEdgeEast(inChipX, inChipZ, fLtNextChipX, fLtNextChipZ, ref nextX, ref nextZ, true);
						else if (nextZ > posNow.z)
							nextZ = posNow.z;
					}else if (inChipX + inChipZ > 6) {
						SetEdgeEast(inChipX, inChipZ, fLtNextChipX, fLtNextChipZ, ref nextX, ref nextZ, true);
					}else if(mapChip.eastEdge_f == true && mapChip.NEast > posNow.y){					//遷移元と縁のあるチップが非、移動中に固定ブロック高さ以下で止まる
						nextZ = posNow.z;
					}
					
				}else {

					nextX = posNow.x;

				}

			}

		}else if (heightEast < heightWest) {		//西の方が高い

			if (nextZ != posNow.z || nextX != posNow.x) {
				if (nextZ == posNow.z && nextX != posNow.x) {

					if (stgMng.GetMapChipProp((int)fLtNextChipX, stageEndZ - (int)fLtNextChipZ, Konst._K.enMapChipProp.emp_edge)) {
						if (nextX < posNow.x && stgMng.GetMapChipHeight((int)fLtNextChipX, stageEndZ - (int)fLtNextChipZ) > posNow.y) {
							nextX = posNow.x;
						}
					}else if (stgMng.GetMapChipProp((int)fLtNowChipX, stageEndZ - (int)fLtNowChipZ, Konst._K.enMapChipProp.emp_edge)) {
						if (fLtNowChipX == fLtNextChipX)
							SetEdgeWest(inChipX, inChipZ, fLtNextChipX, fLtNextChipZ, ref nextX, ref nextZ, false, false);
						else if (fLtNowChipX - 1 == fLtNextChipX) {

							// Moving one chip west off an edge chip uses the row behind it and the
							// far in-chip Z offset 7.
							int temptNextChipZ = (int)fLtNextChipZ - 1;
							inChipZ = 7;

							SetEdgeWest(inChipX, inChipZ, fLtNextChipX, temptNextChipZ, ref nextX, ref nextZ, false, false);

						}else if (nextX < posNow.x)
							nextX = posNow.x;
					}

				}else if (nextZ != posNow.z && nextX == posNow.x) {

					if (stgMng.GetMapChipProp((int)fLtNextChipX, stageEndZ - (int)fLtNextChipZ, Konst._K.enMapChipProp.emp_edge)) {
						if (nextZ > posNow.z)
							nextZ = posNow.z;
					}else if (stgMng.GetMapChipProp((int)fLtNowChipX, stageEndZ - (int)fLtNowChipZ, Konst._K.enMapChipProp.emp_edge)) {
						if (fLtNowChipZ == fLtNextChipZ)
							SetEdgeWest(inChipX, inChipZ, fLtNextChipX, fLtNextChipZ, ref nextX, ref nextZ, true, false);
						else
							SetEdgeWest(inChipX, 7, fLtNextChipX, fLtNextChipZ + 1, ref nextX, ref nextZ, true, false);							//あ、南側
					}

				}else if (nextZ != posNow.z && nextX != posNow.x) {

					nextX = posNow.x;
					fLtNextChipX = Mathf.FloorToInt(ChangeDotScale(nextX)/TEQ_SPEEDX_SOBUT);
					inChipX = (int)(ChangeDotScale(nextX)/5.0f) % 8;

					if (stgMng.GetMapChipProp((int)fLtNextChipX, stageEndZ - (int)fLtNextChipZ, Konst._K.enMapChipProp.emp_edge)) 
					{
						if(nextZ > posNow.z)			//南へ
						{
							nextZ = posNow.z;
						}
						if(nextX < posNow.x)			//北へ
						{
							nextX = posNow.x;
						}
					}else if (stgMng.GetMapChipProp((int)fLtNowChipX, stageEndZ - (int)fLtNowChipZ, Konst._K.enMapChipProp.emp_edge)) {
						if (fLtNowChipZ == fLtNextChipZ)
							SetEdgeWest(inChipX, inChipZ, fLtNextChipX, fLtNextChipZ, ref nextX, ref nextZ, false, true);
						else
							SetEdgeWest(inChipX, 7, fLtNextChipX, fLtNextChipZ + 1, ref nextX, ref nextZ, false, true);
					}else if (inChipX + inChipZ > 6) 
					{
						SetEdgeWest(inChipX, inChipZ, fLtNextChipX, fLtNextChipZ, ref nextX, ref nextZ, false, true);
					}else if(mapChip.eastEdge_f == true && mapChip.NEast > posNow.y){						//遷移元と縁のあるチップが非、移動中に固定ブロック高さ以下で止まる
						nextZ = posNow.z;
					}

				}else {
					nextX = posNow.x;
				}
			}
		}
	}

	/// <summary>
	/// With bothMv_f false, a target beyond the edge line slides to that line. The major axis is
	/// used when below the east height; the minor axis when level with the west. With inChipA 3,
	/// inChipB 2 and nextAm 10, that line is (80+4)*5 = 420. With bothMv_f true, it acts only when
	/// inChipA + inChipB is 7 or more.
	/// </summary>
	void SetEdgeEast(int  inChipA, //今のX小数点2桁
					int  inChipB, //今のZ小数点2桁
					float nextAm,  //主移動先X
					float nextBm,  //従移動先Z
					ref float nextA,//座標X
					ref float nextB,//座標Z
					bool bothMv_f)
	{
		int marge_m = 6 - inChipB;
		int marge_e = 6 - inChipA;
		float nextAe = (nextAm * 8 + marge_m) * 5;
		float nextBe = (nextBm * 8 + marge_e) * 5;
		if(bothMv_f == false){
			if(nextAe < nextA)
			{	//新座標が移動又は踏破。
				if(posNow.y == heightWest)
					nextB = nextBe;
				else if(posNow.y < heightEast)
					nextA = nextAe;
			}
		} else {
			int result = inChipA + inChipB;
			if(result >= 7){
				int marge_m1 = 6-inChipB;
				if(posNow.y == heightWest || posNow.y < heightEast) {
					nextA = (nextAm * 8 + marge_m1) * 5;
					nextB = (nextBm * 8 + (int)inChipB) * 5;
				}
			}
		}
	}
	/// <summary>
	/// The mirror of SetEdgeEast with margins inChipB+1 and inChipA-1. With inChipA 3 and inChipB
	/// 5, marge_e is 2, which is below 5, so a player level with the east height moves on the minor
	/// axis. zMv_f swaps which axis each height test moves.
	/// </summary>
	void SetEdgeWest(int  inChipA, //今のX小数点2桁
					int  inChipB, //今のZ小数点2桁
					float nextAm,  //主移動先X
					float nextBm,  //従移動先Z
					ref float nextA,//座標X
					ref float nextB,//座標Z
					bool zMv_f, bool bothMv_f)
	{
		if(bothMv_f == false){
			int marge_m = inChipB + 1;
			int marge_e = inChipA - 1;
			if(zMv_f == false){
				if(posNow.y == heightEast && marge_e < inChipB){
					nextB = (nextBm * 8 + marge_e) * 5;
				}else if(posNow.y < heightWest)
					nextA = (nextAm * 8 + marge_m) * 5;
			}else{
				if(posNow.y == heightEast && marge_e < inChipB){
					nextA = (nextAm * 8 + marge_m) * 5;
				}else if(posNow.y < heightWest && marge_m > inChipA)
					nextB = (nextBm * 8 + marge_e) * 5;
			}
		} else {
			int result = inChipA + inChipB;
			if(result >= 7){
				int marge_m1 = 6-inChipB;
				if(posNow.y == heightWest || posNow.y < heightEast){
					nextA = (nextAm * 8 + marge_m1) * 5;
					nextB = (nextBm * 8 + (int)inChipB) * 5;
				}
			}
		}
	}


	/// <summary>
	/// Builds a body box 20 deep, 10 behind posNow.z and centred on X. Its width is the animation's
	/// column-13 value, plus 28 while any input is held or no X direction is given, or 56 when
	/// wideWidth_f. The result is scaled by 5: a column value of 4 with input gives 32*5 = 160.
	/// </summary>
	bool IsGroggy(int input, float dirX, bool wideWidth_f=false)
	{
		bool ret = false;
		scale = transform.localScale;
		float faceDirX = scale.x / Mathf.Abs(scale.x);
		float posZ = posNow.z - 10;
		float height = 20;
		float width = 28 + animePr[animIndex, 13];
		if(input == 0 && dirX != 0.0f){
			width = animePr[ animIndex, 13 ];
		}else{
			width = 28 + animePr[ animIndex, 13 ];
			if (wideWidth_f == true) {
				width  = 56 + animePr[ animIndex, 13 ];
			}
		}
		float bodyWidth = width * 5;
		float bodyPosX = posNow.x -  (bodyWidth/2);

		int touchedEnmTSNo = -1;
		// On a finishing contact with a groggy enemy, the two are linked as prey and predator
		// unless in debug mode without a front grasp. true is returned either way.
		if ( refObj.IsFinAtkFromGroggingEnemy( personNo, posNow.x, bodyPosX, posZ, bodyWidth, height, faceDirX, Konst._K.enGraspDir.egd_grpBh, ref touchedEnmTSNo ) == true ) 
		{
			if ( refObj.IsGraspingFrontEnemy( charDebugType ) == true || charDebug_f == false )
			{
				refObj.personRefDt[personNo].preyNo    = touchedEnmTSNo;
				refObj.personRefDt[touchedEnmTSNo].predatorNo = personNo;
			}
			ret = true;
		}
		return ret;
	}

	//足元のマップチップから床の高さ、周りの高さ・壁・梁を取得
	void GetFloorDt()
	{
		// Takes the floor height under the scaled position from the stage manager and receives
		// this frame's in-chip offsets as out values.
		floorHeight = stgMng.GetFloorDt(ChangeDotScale(posNow.x), ChangeDotScale(posNow.z), mapChip, refObj.personRefDt[personNo], out inChipX, out inChipZ);
	}

	//梁の上で落下中なら、手前の床の奥行へ高さごと移す
	void SetBeamFloorSpDt( ref float _nowHeight )
	{
		// The stage manager may rewrite posNow.y, posNow.z and the passed height in place.
		stgMng.SetBeamFloorSpDt(ChangeDotScale(posNow.x), ChangeDotScale(posNow.z), floorHeight, ref posNow.y, ref posNow.z, ref _nowHeight);
	}
}
