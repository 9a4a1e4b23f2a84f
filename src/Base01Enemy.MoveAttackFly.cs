/*
 * Per-frame movement, attack-state and knock-back logic for an enemy on a grid of map chips, in a
 * scale of 40 units per chip and 5 units per dot (8 dots per chip). SetMoveDt builds a candidate
 * nextX/nextZ from posNow plus jump, move and conveyor offsets, then trims it against edge chips,
 * neighbour heights, ladders and stage bounds before writing it into posNow. SetMoveOnEdge runs
 * inside SetMoveDt when an edge chip is involved; it fills the heightEast/heightWest and
 * inChipX/inChipZ fields that SetEdgeEast and SetEdgeWest read, so it must run before them.
 * SetAttackState picks the next attack from an input code and the current action, GetflyData sets
 * the launch speed and upward velocity after a hit, and FlyFallDown applies gravity to that
 * velocity.
 */
using UnityEngine;
using Konst;

public partial class Base01Enemy : MonoBehaviour {

	//============================================
	//## スクリーン外、移動処理
	//============================================
	/// <summary>
	/// 移動場所の取得、各座標に適用
	/// </summary>
	/// <param name="joyMz">JoyM.z.</param>
	private void SetMoveDt(float joyMz, float height)
	{
		// maxX and maxZ are the last valid chip indices. The current chip is the floored division
		// by 40: a scaled value of 130 gives 130/40 = 3.25, so chip 3.
		int maxX = stgMng.mapChipMax_X -1, maxZ  = stgMng.mapChipMax_Z -1;
		int nowX  = Mathf.FloorToInt(ChangeDotScale( posNow.x )/40.0f);
		int nowZ  = Mathf.FloorToInt(ChangeDotScale( posNow.z )/40.0f);

		// 移動床取得
		float convSpeed = stgMng.GetConveyerSpeed(nowX, nowZ);

		// 空中時、コンベアーの移動を止める
		float addJumpX  = posAddJump.x;
		// Local copies are taken so this frame can drop the jump and move offsets without touching
		// posAddJump or posAddMove.
		float addMoveX  = posAddMove.x;
		// Above the floor the conveyor no longer carries the enemy, so its speed is dropped for
		// this frame.
		if(height>floorHeight)
		{
			convSpeed  =  0.0f;
		}

		// 時空魔の有無
		if(refObj.updateTime_f	== false)
		{
			// While updateTime_f is false, every X contribution is removed. Z movement from
			// posAddMove.z still goes through. initJumpX is a field, so it stays zero after this
			// frame.
			convSpeed  =  0.0f;
			addJumpX  =  0.0f;
			addMoveX  =  0.0f;
			initJumpX  =  0.0f;
		}


		// 移動計算、キャラサイズ？
		// 縦横単体、同時移動で計算分ける
		nextX  = posNow.x + addJumpX + addMoveX + convSpeed + initJumpX;
		// Z has no jump or conveyor term; only the move offset changes it.
		nextZ  = posNow.z + posAddMove.z;

		// 画面端チェック用
		// 次移動マップチップ座標
		float nextChipX  = Mathf.FloorToInt(ChangeDotScale( nextX )/40.0f);
		float nextChipZ  = Mathf.FloorToInt(ChangeDotScale( nextZ )/40.0f);

		// 進行方向のキャラ位置、壁の有無
		bool nextEdge_f;
		if( nextChipX > maxX )
		{
			// GetMapChipProp is addressed with the row flipped (maxZ - z) throughout this method.
			nextEdge_f  =  stgMng.GetMapChipProp((int)maxX, (int)( maxZ -nextChipZ ), _K.enMapChipProp.emp_edge);
		}
		else if( nextChipX < 0 )
		{
			nextEdge_f  =  stgMng.GetMapChipProp(0, (int)( maxZ -nextChipZ ), _K.enMapChipProp.emp_edge);
		}
		else
		{
			nextEdge_f  =  stgMng.GetMapChipProp((int)nextChipX, (int)( maxZ -nextChipZ ), _K.enMapChipProp.emp_edge);
		}
		// Neighbour edge flags are only queried when the neighbour column lies inside the map; at
		// the borders they stay false.
		bool eastEdge_f  =  false;
		if( nowX < maxX )
		{
			eastEdge_f  =  stgMng.GetMapChipProp((int)(nowX+1), (int)( maxZ -nowZ), _K.enMapChipProp.emp_edge);
		}
		bool westEdge_f  =  false;
		if( nowX > 0 )
		{
			westEdge_f  =  stgMng.GetMapChipProp((int)(nowX-1), (int)( maxZ -nowZ), _K.enMapChipProp.emp_edge);
		}

		// nowChipEdge_f is a field, so SetMoveOnEdge and later frames see the value set here,
		// including the forced true below.
		nowChipEdge_f  =  stgMng.GetMapChipProp((int)nowX, (int)( maxZ -nowZ), _K.enMapChipProp.emp_edge);

		// 現在の座標の８方向に対して次移動の８方向で判定するもの
		bool plsEastMove_f   =  false;
		bool plsWestMove_f   =  false;
		bool plsNorthMove_f  =  false;
		bool plsSouthMove_f  =  false;
		// 現在の座標の８方向が壁か
		bool selfEastEdge_f   =  mapChip.eastEdge_f;
		bool selfWestEdge_f   =  mapChip.westEdge_f;
		bool selfNorthEdge_f  =  mapChip.northEdge_f;
		bool selfSouthEdge_f  =  mapChip.southEdge_f;
		// 進行方向のマップチップ座標に対して壁の接触チェック
		if(posNow.x < nextX)
		{
			// Direction flags come from the sign of the raw displacement. A zero step leaves both
			// flags of that axis false.
			plsEastMove_f  = true;
		}
		if(posNow.x > nextX)
		{
			plsWestMove_f  = true;
		}
		if(posNow.z < nextZ)
		{
			plsNorthMove_f  = true;
		}
		if(posNow.z > nextZ)
		{
			plsSouthMove_f  = true;
		}

		// A side counts as hit only when the enemy moves toward that side and mapChip marks it as
		// a wall.
		bool EastEdgeMv_f   =  false;
		bool WestEdgeMv_f   =  false;
		bool NorthEdgeMv_f  =  false;
		bool SouthEdgeMv_f  =  false;
		// 東西、南北どちらかが壁にあたった場合
		if( plsEastMove_f == true  && selfEastEdge_f == true   ){ EastEdgeMv_f   =  true; }
		if( plsWestMove_f == true  && selfWestEdge_f == true   ){ WestEdgeMv_f   =  true; }
		if( plsNorthMove_f == true && selfNorthEdge_f == true  ){ NorthEdgeMv_f  =  true; }
		if( plsSouthMove_f == true && selfSouthEdge_f == true  ){ SouthEdgeMv_f  =  true; }
		// 現在の８方向が壁でどちらかが移動にあたった場合
		if( EastEdgeMv_f == true  && NorthEdgeMv_f == true || WestEdgeMv_f == true  && NorthEdgeMv_f == true ||
			EastEdgeMv_f == true  && SouthEdgeMv_f == true || WestEdgeMv_f == true  && SouthEdgeMv_f == true  )
		{
			nowChipEdge_f  = true;
		}

		// 壁接触による移動の補正
		if( nowChipEdge_f == true || nextEdge_f == true || eastEdge_f == true || westEdge_f == true )
		{
			// SetMoveOnEdge rewrites nextX/nextZ and sets heightEast, heightWest, inChipX and
			// inChipZ, which the code below reads.
			SetMoveOnEdge(nowChipEdge_f, nextEdge_f, eastEdge_f, westEdge_f);
		}

		// nextXのマップチップを計算、壁処理の微調整
		int nextInChipX  = Mathf.FloorToInt(ChangeDotScale( nextX )/40.0f);
		// マップチップ座標が分岐したか
		if( nowChipEdge_f == false && nextEdge_f == false)
		{
			// 東西移動か、西方向移動が隣のマップチップ高さと比較して
			// 着地しきって無い場合は穴にはみ出さないように制限
			// 東方向
			if( nowX  <  nextInChipX && mapChip.east > posNow.y)
			{
				// Clamps to the last dot of the current chip. For nowX = 3, ((3+1)*8-1)*5 = 155,
				// inside chip 3's range of 120..159, so the enemy cannot step over a neighbour
				// floor that is still above it.
				nextX  =  ((nowX + 1.0f) * 8.0f - 1.0f) *5.0f;
			}
			// 西方向
			if( nowX  >  nextInChipX && mapChip.west > posNow.y)
			{
				// Clamps to the first dot of the current chip. For nowX = 3 that is 3*8*5 = 120.
				nextX  =  (nowX * 8.0f) *5.0f;
			}
		}

		// When the target chip is an edge, X is held if the side neighbour is an edge, the move
		// goes toward it, and the target column is taller than the current one.
		if( nextEdge_f == true)
		{
			// マップチップ内壁？、位置補正
			int nowInChipHeight  = stgMng.GetMapChipHeight((int)nowX, (int)nowZ);
			int nextInChipHeight =  stgMng.GetMapChipHeight((int)nextInChipX, (int)nowZ);
			if( ( eastEdge_f == true && nextX > posNow.x && nowInChipHeight < nextInChipHeight )  ||
				westEdge_f == true && nextX < posNow.x && nowInChipHeight < nextInChipHeight )
			{
				nextX = posNow.x;
			}
		}

		// 上昇時以外で、マップチップ２つ以上移動する時の制御
		int diff  = (int)nextChipX - nowX;
		if( diff > 1 )
		{
			if( nowChipEdge_f == true)
			{
				nextX  =  posNow.x;
			}
			else
			{
				// Each column is tested as floor height in units, (height*8 + lowestFloor)*5,
				// against posNow.y. For an edge column, the height checked is the column one
				// further on (i+2).
				for(int i=0; i<diff; i++)
				{
					bool wallFront_f      = false;
					bool nextChipFloor_f  = false;

					// 移動方向にキャラ壁がないか
					if( stgMng.GetMapChipProp(nowX +i +1, (int)(maxZ -nextChipZ), _K.enMapChipProp.emp_edge) == true)
					{

						if( (stgMng.GetMapChipHeight(nowX +i +2, (int)(maxZ -nextChipZ)) * 8.0f + stgMng.lowestFloor) * 5.0f > posNow.y)
						{
							wallFront_f  =  true;
						}
					}
					else if(  ( stgMng.GetMapChipHeight(nowX+i+1, (int)(maxZ -nextChipZ)) * 8.0f + stgMng.lowestFloor) * 5.0f > posNow.y)
					{
						nextChipFloor_f  =  true;
					}

					if( wallFront_f == true || nextChipFloor_f == true )
					{
						// Stops at the last dot before the blocking column. For nowX = 2 with
						// column 4 blocked (i = 1), ((2+1)*8+7)*5 = 155, the last dot of chip 3.
						nextX  =  ( (nowX + i) * 8.0f + 7.0f ) * 5.0f;
						break;
					}
				}
			}
		}
		else if( diff < -1 )
		{
			if( nowChipEdge_f == true)
			{
				nextX  =  posNow.x;
			}
			else
			{
				// diff is made positive so the same loop shape walks west, using nowX-i-1 as the
				// column under test.
				diff *= -1;
				for(int i=0; i<diff; i++)
				{
					bool wallFront_f      = false;
					bool nextChipFloor_f  = false;

					// 移動方向にキャラ壁がないか
					if( nowX-i-1 < 0)
					{
						// A column left of 0 counts as blocking floor, so the scan stops at the
						// map's west border.
						nextChipFloor_f  =  true;
					}
					else if( stgMng.GetMapChipProp(nowX -i -1, (int)(maxZ -nextChipZ), _K.enMapChipProp.emp_edge) == true)
					{
						if( (stgMng.GetMapChipHeight(nowX -i -2, (int)(maxZ -nextChipZ)) * 8.0f + stgMng.lowestFloor) * 5.0f > posNow.y)
						{
							wallFront_f  =  true;
						}
					}
					else if(  ( stgMng.GetMapChipHeight(nowX-i-1, (int)(maxZ -nextChipZ)) * 8.0f + stgMng.lowestFloor) * 5.0f > posNow.y)
					{
						nextChipFloor_f  =  true;
					}

					if( wallFront_f == true || nextChipFloor_f == true )
					{
						// Stops at the first dot of chip nowX-i. For nowX = 5 with column 4
						// blocked at i = 0, 5*8*5 = 200.
						nextX  =  ( (nowX - i) * 8.0f ) * 5.0f;
						break;
					}
				}
			}
		}

		// はしごチェック、状態ではしご移動はスルー
		if( stateEnmActMv != _K.enActMv.eam_ladder)
		{
			// 壁に接触している間は？
			int nextInChipZ  = Mathf.FloorToInt(ChangeDotScale( nextZ )/40.0f);
			// With no edge involved, a Z step is cancelled when the north or south neighbour of
			// mapChip is above the enemy's height.
			if( nowChipEdge_f == false && nextEdge_f == false)
			{
				// 南北方向への移動時
				if( ( nowZ  <  nextInChipZ && mapChip.north > posNow.y)  ||
					( nowZ > nextInChipZ  && mapChip.south > posNow.y) )
				{
					nextZ  =  posNow.z;
				}

				// 高い床から奥の低い床へ移動
				if( ( nowZ  >  nextInChipZ && mapChip.south < mapChip.center ))
				{
					// Moving to a lower z while the south side sits below the centre of the
					// current chip also holds Z.
					nextZ  =  posNow.z;
				}
			}
			else
			{
				// On edge chips only the north height check applies.
				if( ( nowZ  <  nextInChipZ && mapChip.north > posNow.y))
				{
					nextZ  =  posNow.z;
				}
			}

			// 奥の背が高すぎる壁に隣接
			if(  ( nowZ  <  nextInChipZ && mapChip.north == mapChip.center && mapChip.northBeam_f == true ))
			{
				// A northward step is held when the north side is level with the centre and
				// northBeam_f is set.
				nextZ  =  posNow.z;
			}

			// スタート地点は下がらない
			if( nextInChipZ  <=  0)
			{
				// Any Z target in row 0 or below is dropped, including steps that stay inside row
				// 0.
				nextZ  =  posNow.z;
			}

			// These flags compare chip indices, unlike the earlier flags, which compare raw
			// positions. They fire only when a chip boundary is crossed.
			bool nowEastMove_f  =  false;
			bool nowWestMove_f  =  false;
			bool nowNorthMove_f  =  false;
			bool nowSouthMove_f  =  false;
			if( nowX  <  nextInChipX )
			{
				nowEastMove_f  = true;
			}
			if( nowX  >  nextInChipX )
			{
				nowWestMove_f  = true;
			}
			if( nowZ  <  nextInChipZ )
			{
				nowNorthMove_f  = true;
			}
			if( nowZ  >  nextInChipZ )
			{
				nowSouthMove_f  = true;
			}

			// 細かい高さ判定
			if( nowEastMove_f == true && nowNorthMove_f == true && mapChip.NEast > posNow.y  ||
				nowWestMove_f == true && nowNorthMove_f == true && mapChip.NWest > posNow.y  ||
				nowEastMove_f == true && nowSouthMove_f == true && mapChip.SEast > posNow.y  ||
				nowWestMove_f == true && nowSouthMove_f == true && mapChip.SWest > posNow.y  )
			{
				// 高さのあるチップに移動で、東、西へのものは充て穴へは移動しない
				if( mapChip.NEast > posNow.y && ( posNow.x < nextX && posNow.z < nextZ ) ||
					mapChip.NWest > posNow.y && ( posNow.x > nextX && posNow.z < nextZ ) )
				{
					nextX  =  posNow.x;
					nextZ  =  posNow.z;
				}
				else if( mapChip.east > posNow.y && posNow.x < nextX ||
						 mapChip.west > posNow.y && posNow.x > nextX )
				{
					nextX  =  posNow.x;
				}
				else if( mapChip.north > posNow.y && posNow.z < nextZ ||
						 mapChip.south > posNow.y && posNow.z > nextZ  )
				{
					nextZ  =  posNow.z;
				}
				else if( mapChip.northEdge_f == true )
				{
					// % binds tighter than -, so baseDot = 6 - (dot within chip), which ranges
					// from -1 to 6. With dot 2 and nextChipX 5, nextX = (4*8+4)*5 = 180.
					int baseDot  = 6- (int)( ChangeDotScale( nextZ )/ 5.0f ) % 8 ;
					// heightWest and heightEast here are the fields last written by SetMoveOnEdge.
					if( posNow.y == heightWest || posNow.y < heightEast)
					{
						nextX  =  ( (nextChipX - 1.0f) * 8.0f + baseDot) * 5.0f;
					}
				}
			}

		}
		else
		{
			// 梯子地点で手進
			posNow.y += joyMz *5.0f;

			// 壁着地で梯子の高さが食い違う場合は数値を補正する
			float lowestLadderHi = mapChip.ladderLow;
			if( mapChip.ladderLowBeam_f == true )
			{
				// With a beam under the ladder, the lower limit snaps down to a chip boundary. A
				// ladderLow of 130 gives floor(3.25)*40 = 120.
				lowestLadderHi = Mathf.FloorToInt( mapChip.ladderLow / 40.0f) *8.0f*5.0f;
			}

			// Climbing past ladderHi ends the climb. The enemy is clamped to the top, returned to
			// eam_normal, and its ladder flags are cleared.
			if( posNow.y > mapChip.ladderHi )
			{
				posNow.y  = mapChip.ladderHi;
				stateEnmActMv  =  _K.enActMv.eam_normal;
				mapChip.ladder_f = false;
				mapChip.ladderLowBeam_f = false;

				// 梯子から飛び降りるときの移動補正
				nextZ  = ChangeDotScale( posNow.z ) + 5.0f;


			}
			else if( posNow.y <= lowestLadderHi )
			{
				// Reaching the lower limit also ends the climb, clamping the height to it.
				posNow.y  = lowestLadderHi;
				stateEnmActMv  =  _K.enActMv.eam_normal;
				// 梯子から飛び降りるときの移動補正
				nextZ  = ChangeDotScale( posNow.z ) - 5.0f;
				mapChip.ladder_f = false;
				if( mapChip.ladderLowBeam_f == true )
				{
					nextZ  = Mathf.FloorToInt( ChangeDotScale( posNow.z )  +  1.0f ) / 8.0f * 8.0f;

				}
				mapChip.ladderLowBeam_f = false;

				// When lowsetLadderOverlap_f is set, it overrides the other bottom-exit Z values
				// with lowestLadderPosZ plus 35.
				if( lowsetLadderOverlap_f == true)
				{
					nextZ  =  ChangeDotScale( lowestLadderPosZ ) + 35.0f;
				}
			}
		}

		// はしごの時は更新を一時停止する＝固定
		if( stateEnmActMv == _K.enActMv.eam_ladder)
		{
			// While still on the ladder, X and Z are pinned to the stored ladder position,
			// discarding every correction above.
			nextX  =  posLadderX;
			nextZ  =  posLadderZ;
		}

		// 判定が漏れた場合の補正（ステージ外に動かさない
		if( nextChipX < 0 )
		{
			// The bounds check uses nextChipX from before any correction. Past the east side it
			// snaps to the start of the last chip, maxX*40.
			nextX  =  0.0f;
		}
		else if( nextChipX > maxX )
		{
			nextX  =  maxX * 5.0f *8.0f;
		}

		// 実際に移動
		if(stateEnmActMv != _K.enActMv.eam_normal)
		{
			// Yフレームを参照しないと柱と被る
			float moveSignX = 0.0f;
			// Mathf.Sign returns 1 for 0, so the zero case is guarded to keep moveSignX at 0 when
			// there is no X motion.
			if( nextX - posNow.x != 0.0f)
			{
				moveSignX = Mathf.Sign( nextX - posNow.x );
			}

			float standXm = 0.0f;

			// キャラを壁から離れたい
			bool hitWall_f  =  false;
			// An enemy already below the floor of its chip is frozen in place.
			if( floorHeight > posNow.y )
			{
				hitWall_f = true;
			}

			// キャラクターをチップの境界から離す判定
			int chipX  = refObj.ChangeDotToMapChip(posNow.x);
			// Same flipped row addressing as GetMapChipProp, built from refObj.ChangeDotToMapChip.
			int chipZ  = stgMng.mapChipMax_Z - 1 - refObj.ChangeDotToMapChip(posNow.z);
			int nowFloorHeight  = stgMng.GetFloorHeight(chipX, chipZ);
			int nextFloorHeight  = stgMng.GetFloorHeight(chipX+1, chipZ);
			int prevFloorHeight  = stgMng.GetFloorHeight(chipX-1, chipZ);
			if( stgMng.GetMapChipProp(chipX, chipZ, _K.enMapChipProp.emp_edge ) == true )
			{
				if( moveSignX > 0.0f  )
				{
					// On an edge chip, moving east into a taller next column freezes the enemy.
					if( nextFloorHeight > posNow.y )
					{
						hitWall_f = true;
					}
				}
				else
				{
					if( prevFloorHeight > posNow.y )
					{
						// When not moving east and the west column is taller, the enemy is pushed
						// to the start of the next chip. For chipX = 3 that is 160.
						posNow.x  = (chipX+1)*40.0f;
					}
				}
			}

			// その場に固定
			if( hitWall_f == true )
			{
				nextX  =  posNow.x;
				nextZ  =  posNow.z;
				standXm  =  posNow.x;
			}
			// 最終壁チェック
			else if( nextX > 0.0f && nextX < ( (stgMng.mapChipMax_X -1) * 40.0f) )
			{
				posNow.x  =  nextX;
				standXm  =  posNow.x;
			}

			if( hitWall_f == false)
			{
				// SetPosXOutOfWall receives posNow.x by ref and can move it again, using the move
				// sign and the accepted X.
				stgMng.SetPosXOutOfWall(stateEnmActMv, ref posNow.x, posNow.y, posNow.z, moveSignX, standXm);
			}

			// 縦方向への移動（補正有
			posNow.z  =  nextZ;
		}

		// 移動制御に応用
		int enemyNum1P  =  refObj.playerRefDt[0].id;
		// A negative id means no player is in that slot.
		int enemyNum2P  =  refObj.playerRefDt[1].id;
		// once_SameHeight_f is latched to true when any present player's posY is at or below the
		// enemy's height, or in area 5 of stage ess_07_2. Nothing in this method clears it.
		if(  refObj.personRefDt[personNo].once_SameHeight_f == false && stateEnmActMv != _K.enActMv.eam_normal)
		{
			if( enemyNum1P >= 0)
			{
				if( refObj.personRefDt[enemyNum1P].posY  <=  posNow.y)
				{
					refObj.personRefDt[personNo].once_SameHeight_f = true;
				}
			}

			if( enemyNum2P >= 0)
			{
				if( refObj.personRefDt[enemyNum2P].posY  <=  posNow.y)
				{
					refObj.personRefDt[personNo].once_SameHeight_f = true;
				}
			}

			// Subステージは通過
			if( stgNo == _K.enStageSeq.ess_07_2 && stgMng.stgAreaNo == 5 )
			{
				refObj.personRefDt[personNo].once_SameHeight_f = true;
			}
		}
	}


	/// <summary>
	/// 壁にあたっている時の移動座標の補正
	/// </summary>
	/// <param name="nowChipEdge_f">現在のマップチップが壁か / now chip edge.</param>
	/// <param name="nextChipEdge_f">次移動のマップチップが壁か / next chip edge.</param>
	/// <param name="chipEastEdge_f">東隣のマップチップが壁か / east edge.</param>
	/// <param name="chipWestEdge_f">西隣のマップチップが壁か / west edge.</param>
	private void SetMoveOnEdge(bool nowChipEdge_f, bool nextChipEdge_f,bool chipEastEdge_f, bool chipWestEdge_f)
	{
		// マップチップ座標
		float nowChipX  = Mathf.FloorToInt(ChangeDotScale( posNow.x )/40.0f);
		// Chip indices are recomputed from the current nextX/nextZ, which SetMoveDt has already
		// shaped.
		float nowChipZ  = Mathf.FloorToInt(ChangeDotScale( posNow.z )/40.0f);
		float nextChipX  = Mathf.FloorToInt(ChangeDotScale( nextX )/40.0f);
		float nextChipZ  = Mathf.FloorToInt(ChangeDotScale( nextZ )/40.0f);

		// X、Zそれぞれ中ドットの座標（マップチップ１個換算）
		inChipX  = (int)( ChangeDotScale( nextX )/5.0f) % 8  ;
		// Dot index 0..7 inside the chip, stored in fields. For a scaled value of 130, (int)(26) %
		// 8 = 2.
		inChipZ  = (int)( ChangeDotScale( nextZ )/5.0f) % 8  ;

		// 東西、マップチップ高さ
		float heightEast;
		float heightWest;
		// 東西マップの要素チェック、要素移動のない場合は高さは999
		int maxX = stgMng.mapChipMax_X -1, maxZ  = stgMng.mapChipMax_Z -1;
		if(  nextChipX  >=  maxX )
		{
			// A missing neighbour at the map edge gets 999, so it always reads as taller than any
			// real column.
			heightEast  =  999.0f;
		}
		else
		{
			heightEast  =  stgMng.GetMapChipHeight((int)nextChipX+1, maxZ - (int)nextChipZ);
		}
		if(  nextChipX  <=  0.0f )
		{
			heightWest  =  999.0f;
		}
		else
		{
			heightWest  =  stgMng.GetMapChipHeight((int)nextChipX-1, maxZ - (int)nextChipZ);
		}

		// Heights are converted to units and stored in the fields read by SetEdgeEast, SetEdgeWest
		// and SetMoveDt. The locals of the same name hold raw chip heights.
		this.heightEast  =  (heightEast * 8.0f + stgMng.lowestFloor ) * 5.0f;
		this.heightWest  =  (heightWest * 8.0f + stgMng.lowestFloor ) * 5.0f;


		// 判定１のみ
		bool chipEastEdge_f2  =  false;
		// This applies only when the current chip is not an edge but the east neighbour is.
		if( nowChipEdge_f == false && chipEastEdge_f == true )
		{
			chipEastEdge_f2  = true;
		}


		// 東、少しだけはみ出す補正
		if(  (chipEastEdge_f2 == true) &&
			 (posNow.x  !=  nextX) && (posNow.z  !=  nextZ))
		{
			// A diagonal step beside an east edge drops its X part.
			nextX  =  posNow.x;
		}

		// ----------------------------------------------------

		// 主は東側、高い
		else if( heightEast > heightWest )
		{
			// If the two neighbour heights are equal, neither branch runs and nextX/nextZ are left
			// as they are.
			if( nextZ != posNow.z || nextX != posNow.x)
			{
				// 奥の床、北移動
				if( nextZ == posNow.z && nextX != posNow.x )
				{
					// Only walking is corrected here; other states skip the SetEdgeEast calls in
					// this block.
					if( stateEnmActMv == _K.enActMv.eam_walk)// 走りは制限しない
					{
						// その場所が要素移動のわく内か
						if( stgMng.GetMapChipProp( (int)nextChipX, maxZ - (int)nextChipZ, _K.enMapChipProp.emp_edge ) == true)
						{
							SetEdgeEast(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, false);
						}
						else if( stgMng.GetMapChipProp( (int)nowChipX, maxZ - (int)nowChipZ, _K.enMapChipProp.emp_edge ) == true)
						{
							if(nowChipX == nextChipX)
							{
								SetEdgeEast(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, false);
							}
							else
							{
								// Crossing into a new chip while leaving an edge chip is handled
								// as the last dot (7) of the previous row.
								SetEdgeEast(inChipX, 7, nextChipX, (int)nextChipZ-1.0f, ref nextX, ref nextZ, false);
							}
						}
					}

					if( nextChipX < 0.0f)
					{
						// nextChipX is clamped into the map and nextX snapped to that chip's first
						// dot before the edge check below.
						nextChipX  =  0.0f;
						nextX  =  nextChipX * 8.0f * 5.0f;
					}
					else if( nextChipX > maxX )
					{
						nextChipX  =  maxX;
						nextX  =  nextChipX * 8.0f * 5.0f;
					}

					if( stgMng.GetMapChipProp( (int)nextChipX, maxZ - (int)nextChipZ, _K.enMapChipProp.emp_edge ) == true ||
						stgMng.GetMapChipProp( (int)nowChipX, maxZ - (int)nowChipZ, _K.enMapChipProp.emp_edge ) == true)
					{
						SetEdgeEast(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, false);
					}

				}

				// 主の床、南移動
				else if( nextZ != posNow.z && nextX == posNow.x )
				{
					// その場所が要素移動のわく内か
					if( stgMng.GetMapChipProp( (int)nextChipX, maxZ - (int)nextChipZ, _K.enMapChipProp.emp_edge ) == true)
					{
						// For a Z-only move the axis arguments are swapped, so SetEdgeEast clamps
						// Z against X.
						SetEdgeEast(inChipZ, inChipX, nextChipZ, nextChipX, ref nextZ, ref nextX, false);
					}
					else if( stgMng.GetMapChipProp( (int)nowChipX, maxZ - (int)nowChipZ, _K.enMapChipProp.emp_edge ) == true)
					{
						if(nowChipZ == nextChipZ)
						{
							SetEdgeEast(inChipZ, inChipX, nextChipZ, nextChipX, ref nextZ, ref nextX, false);
						}
						else
						{
							SetEdgeEast(inChipZ, 7, nextChipZ, (int)nextChipX-1, ref nextZ, ref nextX, false);
						}
					}
				}

				// 高い床場での要素移動、斜めに移動しない処理
				else if( nextZ != posNow.z && nextX != posNow.x)
				{
					// X方向の移動を止める
					nextX  =  posNow.x;
					// The X part is cancelled, so the chip and dot indices are rebuilt from the
					// unchanged X before testing.
					nextChipX = Mathf.FloorToInt( ChangeDotScale( nextX )/40.0f);
					inChipX  = (int)( ChangeDotScale( nextX )/5.0f) % 8;

					// 要素移動かどうか
					if( stgMng.GetMapChipProp( (int)nextChipX, maxZ - (int)nextChipZ, _K.enMapChipProp.emp_edge ) == true)
					{
						SetEdgeEast(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, true);
					}
					// Z移動が要素移動か
					else if( stgMng.GetMapChipProp( (int)nowChipX, maxZ - (int)nowChipZ, _K.enMapChipProp.emp_edge ) == true)
					{
						if(nowChipZ == nextChipZ)
						{
							SetEdgeEast(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, true);
						}
						else
						{
							SetEdgeEast(inChipX, 7, nextChipX, (int)nextChipZ - 1.0f, ref nextX, ref nextZ, true);
						}
					}
					// その場移動にする条件?
					else if( (inChipX + inChipZ) > 6 )
					{
						// A dot sum above 6 means the point lies past the chip's diagonal line
						// (sum 6), so it is corrected even without an edge flag.
						SetEdgeEast(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, true);
					}
					else if( mapChip.eastEdge_f == true && mapChip.NEast > posNow.y )
					{
						// Otherwise the Z step is held when the current chip's east side is a wall
						// and its north-east corner is above the enemy.
						nextZ  =  posNow.z;
					}

				}
				else
				{
					// ななめを止める場合（現段階ではなし）
					nextX  =  posNow.x;
				}
			}
		}

		//--------------------------------
		// 主は西側が高い
		else if( heightEast < heightWest )
		{
			// This mirrors the east branch, but it calls SetEdgeWest, and the X-only path runs in
			// every state, not just walking.
			if( nextZ != posNow.z || nextX != posNow.x)
			{
				// 奥の床、北移動
				if( nextZ == posNow.z && nextX != posNow.x )
				{
					if( stgMng.GetMapChipProp( (int)nextChipX, maxZ - (int)nextChipZ, _K.enMapChipProp.emp_edge ) == true)
					{
						SetEdgeWest(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, false, false);
					}
					else if( stgMng.GetMapChipProp( (int)nowChipX, maxZ - (int)nowChipZ, _K.enMapChipProp.emp_edge ) == true)
					{
						if(nowChipX == nextChipX)
						{
							SetEdgeWest(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, false, false);
						}
						else if( (nowChipX - 1.0f) == nextChipX )
						{
							// Moving one chip west out of an edge chip maps the step to the last
							// dot of the row before it. inChipZ is a field, so the 7 written here
							// persists.
							int tmpNextChipZ  = (int)nextChipZ - 1;
							inChipZ  = 7;
							SetEdgeWest(inChipX, inChipZ, nextChipX, tmpNextChipZ, ref nextX, ref nextZ, false, false);
						}
						else
						{
							SetEdgeWest(inChipX, 7, nextChipX, (int)nextChipZ + 1.0f, ref nextX, ref nextZ, false, false);
						}
					}
				}

				// 主の床、南移動

				else if( nextZ != posNow.z && nextX == posNow.x )
				{
					if( stgMng.GetMapChipProp( (int)nextChipX, maxZ - (int)nextChipZ, _K.enMapChipProp.emp_edge ) == true)
					{
						// zMv_f = true tells SetEdgeWest to swap which axis it clamps.
						SetEdgeWest(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, true, false);
					}
					else if( stgMng.GetMapChipProp( (int)nowChipX, maxZ - (int)nowChipZ, _K.enMapChipProp.emp_edge ) == true)
					{
						if(nowChipZ == nextChipZ)
						{
							SetEdgeWest(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, true, false);
						}
						else
						{
							SetEdgeWest(inChipX, 7, nextChipX, (int)nextChipZ + 1.0f, ref nextX, ref nextZ, true, false);
						}
					}
				}

				// 高い床場での要素移動、斜めに移動しない処理
				else if( nextZ != posNow.z && nextX != posNow.x)
				{
					// X方向の移動を止める
					nextX  =  posNow.x;
					// As on the east side, X is frozen and its indices rebuilt before deciding how
					// to trim Z.
					nextChipX = Mathf.FloorToInt( ChangeDotScale( nextX )/40.0f);
					inChipX  = (int)( ChangeDotScale( nextX )/5.0f) % 8;

					// 要素移動かどうか
					if( stgMng.GetMapChipProp( (int)nextChipX, maxZ - (int)nextChipZ, _K.enMapChipProp.emp_edge ) == true)
					{
						SetEdgeWest(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, false, true);
					}
					// Z移動が要素移動か
					else if( stgMng.GetMapChipProp( (int)nowChipX, maxZ - (int)nowChipZ, _K.enMapChipProp.emp_edge ) == true)
					{
						if(nowChipZ == nextChipZ)
						{
							SetEdgeWest(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, false, true);
						}
						else
						{
							SetEdgeWest(inChipX, 7, nextChipX, (int)nextChipZ + 1.0f, ref nextX, ref nextZ, false, true);
						}
					}
					else if( (inChipX + inChipZ) > 6 )
					{
						SetEdgeWest(inChipX, inChipZ, nextChipX, nextChipZ, ref nextX, ref nextZ, false, true);
					}
					// その他の立ち位置での移動制限補正
					else if( mapChip.eastEdge_f == true && mapChip.NEast > posNow.y )
					{
						nextZ  =  posNow.z;
					}

				}
				else
				{
					// ななめを止める場合（現段階ではなし）
					nextX  =  posNow.x;
				}
			}
		}
	}

	/// <summary>
	/// マップチップ移動による補正(東方向)
	/// </summary>
	/// <param name="inChipA">チップを参照しXの座標を参照 / In chip a.</param>
	/// <param name="inChipB">チップを参照しZの座標を参照 / In chip b.</param>
	/// <param name="nextAm">計算した中座標で噛っているマップチップの座標を参照 / Next am.</param>
	/// <param name="nextBm">同上,Z分 / Next bm.</param>
	/// <param name="nextA">移動補正して出力X / Next a.</param>
	/// <param name="nextB">補正して出力Z / Next b.</param>
	/// <param name="bothMv_f">補正の目的、高さの設定以外 / Both mv f.</param>
	private void SetEdgeEast(int inChipA, int inChipB, float nextAm, float nextBm, ref float nextA, ref float nextB, bool bothMv_f)
	{
		// The east-facing wall is the line A + B = 6 inside a chip. tmpNextA is where A meets that
		// line for the current B. With inChipB = 2 and nextAm = 4, tmpNextA = (32+4)*5 = 180.
		int revInChipB  = 6 - inChipB;
		int revInChipA  = 6 - inChipA;
		float tmpNextA  = (nextAm * 8 + revInChipB) * 5;
		float tmpNextB  = (nextBm * 8 + revInChipA) * 5;

		// 片方は比例関数で要素移動、壁のあるブロック外への移動制御
		// 要素移動のみで細かい制限補正
		if( bothMv_f == false)
		{
			// 主に下から上が壁に衝突する為二の制御
			if( tmpNextA < nextA )
			{
				if( posNow.y == heightWest )
				{
					nextB  =  tmpNextB;
				}
				else if( posNow.y < heightEast )
				{
					nextA  =  tmpNextA;
				}
			}
		}
		// 両方とも変化するパターンで高さを参照しない
		else
		{
			int xxyy  = inChipA + inChipB;
			// 1  ~ 含まない
			if( xxyy >= 7 )
			{
				int wallPosition  =  6 - inChipB;
				if( posNow.y == heightWest || posNow.y < heightEast )
				{
					nextA  =  (nextAm * 8 + wallPosition) * 5;
					nextB  =  (nextBm * 8 + inChipB) * 5;
				}
			}
		}
	}

	/// <summary>
	/// マップチップ移動による補正（西方向）
	/// </summary>
	/// <param name="inChipA">In chip a.</param>
	/// <param name="inChipB">In chip b.</param>
	/// <param name="nextAm">Next am.</param>
	/// <param name="nextBm">Next bm.</param>
	/// <param name="nextA">Next a.</param>
	/// <param name="nextB">Next b.</param>
	/// <param name="zMv_f">If set to <c>true</c> z mv_f.</param>
	/// <param name="bothMv_f">If set to <c>true</c> both mv_f.</param>
	private void SetEdgeWest(int inChipA, int inChipB, float nextAm, float nextBm, ref float nextA, ref float nextB, bool zMv_f, bool bothMv_f)
	{

		// 片方は比例関数で要素移動、壁のあるブロック外への移動制御
		// 要素移動のみで細かい制限補正
		if( bothMv_f == false)
		{
			// The west-facing wall is the line A - B = 1, built with swapped indices. tmpInA is
			// the A dot for the current B, and tmpInB is the B dot for the current A.
			int tmpInA  = inChipB + 1;
			int tmpInB  = inChipA - 1;

			// With zMv_f false, B is trimmed at the east height, or A below the west height. With
			// zMv_f true the roles swap.
			if( zMv_f == false )
			{
				// マップチップ要素移動が床→壁に変化する場合
				if( posNow.y == heightEast && tmpInB < inChipB )
				{
					nextB  =  (nextBm * 8 + tmpInB) * 5;
				}
				else if( posNow.y < heightWest )
				{
					nextA  =  (nextAm * 8 + tmpInA) * 5;
				}
			}
			// 壁の高いマップチップを避けるだけの処理
			else
			{
				if( posNow.y == heightEast && tmpInB < inChipB )
				{
					nextA  =  (nextAm * 8 + tmpInA) * 5;
				}
				else if( posNow.y < heightWest && tmpInA > inChipA)
				{
					nextB  =  (nextBm * 8 + tmpInB) * 5;
				}
			}

		}
		// 両方とも変化するパターンで高さを参照しない
		else
		{
			// This case is identical to SetEdgeEast's both-axis correction.
			int xxyy  = inChipA + inChipB;
			// 1 ~ 含まない
			if( xxyy >= 7 )
			{
				int wallPosition  =  6 - inChipB;
				if( posNow.y == heightWest || posNow.y < heightEast )
				{
					nextA  =  (nextAm * 8 + wallPosition) * 5;
					nextB  =  (nextBm * 8 + inChipB) * 5;
				}
			}
		}
	}


	//============================================
	//## 攻撃ステート
	//============================================
	/// <summary>
	/// 攻撃ステート：ステート直接変更
	/// </summary>
	/// <param name="input">input</param>
	private void SetAttackState(int input, float dirX, float dirZ)
	{
		// Ground attacks can start from idle, from walking, or on frame 2 of a punch or kick,
		// which lets a chain continue.
		if( stateEnmActMv == _K.enActMv.eam_normal || stateEnmActMv == _K.enActMv.eam_walk ||
			( stateEnmActMv == _K.enActMv.eam_punchA && animIndex == 2 ) ||
			( stateEnmActMv == _K.enActMv.eam_punchB && animIndex == 2 ) ||
			( stateEnmActMv == _K.enActMv.eam_kick && animIndex == 2 ) )
		{
			// 上、下、左右
			if( input == 4)
			{
				// Input codes used here are 1 punch, 2 kick, 3 spinhead, 4 elbow and 5 sobut.
				// Input 3 does nothing in this branch.
				stateEnmActMv  = _K.enActMv.eam_elbow;
			}
			else if( input == 5)
			{
				stateEnmActMv  = _K.enActMv.eam_sobut;
			}
			else if( input == 1)
			{
				// 連打チェック
				if( stateEnmActMv != _K.enActMv.eam_punchA)
				{
					stateEnmActMv  = _K.enActMv.eam_punchA;
				}
				else
				{
					// A second punch while already in punchA moves on to punchB.
					stateEnmActMv  = _K.enActMv.eam_punchB;
				}
			}
			else if( input == 2)
			{
				stateEnmActMv  = _K.enActMv.eam_kick;
			}

			// この判定では相手キャラ方向の制限はしない
		}
		else if( stateEnmActMv == _K.enActMv.eam_jump)
		{
			// In a jump only input 1 does anything, giving a jump kick.
			if( input == 1)
			{
				stateEnmActMv  = _K.enActMv.eam_jkick;
			}
		}
		else if( stateEnmActMv == _K.enActMv.eam_crouch)
		{
			// Crouching maps input 1 to tensatu and input 2 to bakuma.
			if( input == 1)
			{
				stateEnmActMv  = _K.enActMv.eam_tensatu;
			}
			if( input == 2)
			{
				stateEnmActMv  = _K.enActMv.eam_bakuma;
			}

		}
		else
		{
			// 先方向
			if( input == 3)
			{
				// From any other state the separate ifs test different codes, so at most one
				// assignment happens.
				stateEnmActMv  = _K.enActMv.eam_spinhead;
			}
			if( input == 1)
			{
				stateEnmActMv  = _K.enActMv.eam_elbow;
			}
			if( input == 2)
			{
				stateEnmActMv  = _K.enActMv.eam_sobut;
			}

		}
	}

	/// <summary>
	/// 攻撃タイプ、ダメージ数値
	/// </summary>
	/// <param name="height"></param>
	private float GetflyData(float height, float itemFlyDir, int damageItemNo, bool itemDam_f=false)
	{
		// 移動幅
		posAddJump.x  = 0.0f;
		// Previous launch offsets and vertical speed are cleared, so a hit always starts from zero
		// motion.
		posAddJump.y  = 0.0f;
		posAddMove.y  = 0.0f;
		// 上昇幅
		jumpVy  = 0.0f;

		// playerDir is the default launch direction, which branches below may replace.
		float plyDir  = this.playerDir;

		// 事故飛ばしと被ダメージは分ける
		if( itemDam_f == true)
		{
			// Item hits launch opposite to itemFlyDir with a fixed speed of 30 and a height of 5
			// (jumpVy 25). The height argument is returned unchanged.
			plyDir  = itemFlyDir * -1.0f;
			float speed  = 30.0f;
			float height1  = 5.0f;

			posAddJumpBuffer.x  =  plyDir * speed;
			// posAddJumpBuffer keeps the per-second speed, while posAddJump is scaled by the frame
			// delta times 5. Speed 30 at a delta of 0.02 gives 3.
			posAddJump.x  =  plyDir * speed * refObj.updateTimeDelta*5.0f;
			jumpVy  =  height1 * 5.0f;

			return height;
		}

		// These defaults apply to every case the switch leaves untouched.
		float speed1  = 30.0f;
		float height2  = 5.0f;

		// A hit from a player-type attacker takes its values from this table, keyed by
		// stateEnmDmTec.
		if( this.refObj.personRefDt[personNo].a_charTypeNo == _K.enEnemyTypeNo.eet_ply)
		{
			int attacker1p  =  refObj.personRefDt[personNo].a_charNo;

			switch(this.stateEnmDmTec)
			{
				// 通常、しゃがみ、
				case _K.enActMv.eam_finA:
					speed1  = 30.0f;
					height2  = 7.5f;
					break;
				// 頭→足払い
				case _K.enActMv.eam_finB:
					speed1  = 50.0f;
					height2  = 6.5f;
					break;
				// 天誅
				case _K.enActMv.eam_tensatu:
					speed1  = 5.0f;
					height2  = 12.0f;
					break;
				// ばく間
				case _K.enActMv.eam_bakuma:
					float mulX  = 1.0f;
					float mulY  = 1.0f;
					// ジム時
					if( attacker1p >= 0 && refObj.personRefDt[attacker1p].playerType == _K.enPlayerTypeNo.ept_Jim )
					{
						// For a Jim attacker, bakuma is scaled by bakuma2PDt as a percentage. A
						// dmVx of 150 makes the speed 350*1.5 = 525.
						mulX  = refObj.bakuma2PDt.dmVx  / 100.0f;
						mulY  = refObj.bakuma2PDt.dmVy  / 100.0f;
					}

					speed1  = 350.0f * mulX;
					height2  = 3.0f * mulY;

					break;
				// 竜觔
				case _K.enActMv.eam_ryubi:
					speed1  = 30.0f;
					height2  = 10.0f;
					break;
				// 頭突き
				case _K.enActMv.eam_headbutt:
					speed1  = 30.0f;
					height2  = 8.0f;
					break;
				// 背刺突き
				case _K.enActMv.eam_spinhead:
					speed1  = 200.0f;
					height2  = 10.0f;
					break;
				// そばつ
				case _K.enActMv.eam_sobut:
					speed1  = 40.0f;
					height2  = 8.0f;
					break;
				case _K.enActMv.eam_grpUKick:
					// The negative speed launches the target back toward the attacker's side.
					speed1  = -25.0f;
					height2  = 8.5f;
					break;
				// 絞め投げ後の飛ばし
				case _K.enActMv.eam_grpThrow:
					speed1  = 140.0f;
					if( attacker1p >= 0 && refObj.personRefDt[attacker1p].playerType == _K.enPlayerTypeNo.ept_Jim )
					{
						// A Jim attacker throws further, at 210 instead of 140.
						speed1  = 210.0f;
					}
					height2  = 3.5f;
					break;
				// 超必殺技１，２
				case _K.enActMv.eam_finSp1:
				case _K.enActMv.eam_finSp2:
					speed1  = 130.0f;
					height2  = 1.5f;
					break;

				default:
					break;
			}
		}
		// ガウス、中ボスの蹴り上げ（超必も使用
		else
		{
			// 絞めに入ったタイミングでタイプを変更
			if( refObj.personRefDt[personNo].a_charState == _K.enActMv.eam_grpThrow)
			{
				// Once a grab-throw starts, the damage type is taken from the grabbing character,
				// but only if that character's preyNo still points back at this person.
				int attackerType  = refObj.personRefDt[personNo].predatorNo;
				if( attackerType >= 0 )
				{
					if( refObj.personRefDt[attackerType].preyNo == personNo )
					{
						refObj.personRefDt[personNo].a_charTypeNo  =  refObj.personRefDt[attackerType].charTypeNo;
					}
				}
			}


			// 敵のステートからダメージ追加変数を設定
			_K.enEnmAtkDmType Dtype =  refObj.SetPersonDamageReactionFromEnemy(personNo,
														    refObj.personRefDt[personNo].a_charState,
														    refObj.personRefDt[personNo].a_charTypeNo,
															damageItemNo);

			// Kagami and Kubifuri keep the default 30/5. The other types get their values from
			// refObj by ref.
			switch( Dtype )
			{
				case _K.enEnmAtkDmType.eef_Kagami:
				case _K.enEnmAtkDmType.eef_Kubifuri:
					break;

				// ハット扱いで執政
				case _K.enEnmAtkDmType.eef_huttobi_Throw:
				{
					RefereeObj.PersonRefDt attacker =  refObj.personRefDt[refObj.personRefDt[personNo].predatorNo];

					// The attacker starts as the predator entry, then is replaced by any of
					// entries 0 and 1 whose preyNo is this person. Entry 1 wins when both match.
					for( int t = 0 ; t < 2 ; t++)
					{
						if( refObj.personRefDt[t].preyNo == personNo )
						{
							attacker =  refObj.personRefDt[t];
						}
					}

					if( attacker.charTypeNo == _K.enEnemyTypeNo.eet_Bru )
					{
						// A Bru thrower is treated as grpAtkB for the launch values.
						Dtype =  refObj.SetPersonDamageReactionFromEnemy(personNo,
																				  _K.enActMv.eam_grpAtkB,
																				  attacker.charTypeNo,
																				  damageItemNo);

						refObj.SetEnemyAtkToPlayerFly( Dtype
													, ref speed1, ref height2 );

						plyDir  = attacker.dirX;


						jumpVy = 0;
					}
					else
					{
						// Other throwers get speed, height and reservedThrownDamage filled by ref
						// from their type and level.
						refObj.SetEnemyThrowDt( attacker.charTypeNo
												, attacker.enemyLv
												, ref speed1, ref height2
												, ref refObj.personRefDt[personNo].reservedThrownDamage
												);

						plyDir  = attacker.dirX;
					}
				}
				break;

				default:
					refObj.SetEnemyAtkToPlayerFly( Dtype
													, ref speed1, ref height2 );
					break;
			}
		}

		// 記録
		posAddJumpBuffer.x  =  plyDir * speed1;
		posAddJump.x  =  plyDir * speed1 * refObj.updateTimeDelta*5.0f;
		jumpVy  =  height2 * 5.0f;

		return height;
	}

	/// <summary>
	/// その場で落ちる処理
	/// </summary>
	private void FlyFallDown()
	{
		// Only the action state and vertical speed change here; position is not touched.
		stateEnmActDm  = _K.enActDm.ead_fly1_f;
		jumpVy  -=  ENEMY_JUMP_GRAV * refObj.updateTimeDelta*5.0f;
	}

}
