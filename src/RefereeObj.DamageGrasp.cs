/*
 * Combat bookkeeping for the referee: it decides whether a character may act, turns attacks,
 * thrown items and stage gimmicks into stamina loss and score, and manages grab links and a fixed
 * pool of groggy slots. The three damage methods each subtract an amount from
 * personRefDt[].stamina and clamp negatives to -1. The amount comes from a thrown-item table, an
 * enemy table or a player table, depending on what hit. Reaction types and enemy damage come from
 * the same enemy tables through GetAttackPowerFromEnemy. Groggy slots are taken by GetGroggyNo,
 * kept current by SetGroggingDt, searched by IsFinAtkFromGroggingEnemy and freed by
 * DestroyGroggyNo, with groggyTotalNowNo counting the slots in use.
 */
using UnityEngine;

public partial class RefereeObj : MonoBehaviour
{
	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// そのキャラが動けない(動かない)状態であればtrue.
	/// </summary>
	/// <param name="actState">現在の状態.</param>
	/// <param name="actDmState">ダメージの状態.</param>
	public bool CannotMvState( Konst._K.enActMv actState , Konst._K.enActDm actDmState )
	{
		////// キャラのダメージ状態による禁止
		if ( updateTime_f != true ) { return true; }
		// While updateTime_f is not true every character is held, whatever its state. After that,
		// any damage state other than ead_normal blocks movement before the action state is even
		// looked at.
		if ( actDmState != Konst._K.enActDm.ead_normal ) { return true; }

		////// キャラのアクション状態行動による禁止
		switch ( actState )
		{
		////// アクション状態
		case Konst._K.enActMv.eam_jump:			// ジャンプ.
		case Konst._K.enActMv.eam_crouch:		// しゃがむ.
		case Konst._K.enActMv.eam_punchA:		// パンチ攻撃.
		case Konst._K.enActMv.eam_punchB:		// パンチその2攻撃.
		case Konst._K.enActMv.eam_kick:			// キック攻撃.
		case Konst._K.enActMv.eam_ryubi:		// りゅうびげきき攻撃.
		case Konst._K.enActMv.eam_bakuma:		// ばくまつこうだん攻撃.
		case Konst._K.enActMv.eam_tensatu:		// てんさつ攻撃.
		case Konst._K.enActMv.eam_ladder:		// はしご.
		case Konst._K.enActMv.eam_jkick:		// ジャンプキック攻撃.
		case Konst._K.enActMv.eam_headbutt:		// めまい攻撃.
		case Konst._K.enActMv.eam_elbow:		// ヒジ打ち攻撃.
		case Konst._K.enActMv.eam_sobut:		// そばっと攻撃.
		case Konst._K.enActMv.eam_spinhead:		// ぐるぐる頭突き攻撃.
		case Konst._K.enActMv.eam_finA:			// 必殺投げ攻撃.
		case Konst._K.enActMv.eam_finB:			// 必殺投げ攻撃.
		case Konst._K.enActMv.eam_finSp1:		// おきゃく攻撃.
		case Konst._K.enActMv.eam_finSp2:		// そうだん攻撃.
		case Konst._K.enActMv.eam_grasp:		// つかみ.
		case Konst._K.enActMv.eam_grpAtkA:		// つかみ攻撃.
		case Konst._K.enActMv.eam_grpAtkB:		// つかみ攻撃.
		case Konst._K.enActMv.eam_grpUKick:		// つかみ下段攻撃.
		case Konst._K.enActMv.eam_grpThrow:		// つかみ投げ.
		case Konst._K.enActMv.eam_graspPr:		// つかみ準備.
		case Konst._K.enActMv.eam_itmDefV:		// アイテム防御縦.
		case Konst._K.enActMv.eam_itmDefH:		// アイテム防御横.
		case Konst._K.enActMv.eam_itmDefL:		// アイテム防御下段.


			// Jumping, crouching, the ladder, every attack and grab state and the three
			// item-defence states all count as busy. Any action state not listed falls to default,
			// and the character is free to move.
			return true;

		default:
			return false;
		}
	}

	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// そのキャラの状態 が 他のキャラの攻撃で強制的に 状態遷移をしなければならないときtrue.
	/// </summary>
	public bool IsEnforceTgPriorChanageDmSt( int _personID )
	{
		// The damage state is read from the person's record, so _personID must be a valid index
		// into personRefDt. Flight, getting up, falling, death and ead_off return true; every
		// other damage state, including ead_normal and the grab states, returns false.
		switch( personRefDt[ _personID ].charDamage )
		{
		// 吹っ飛び中に強制的に変わるキャラの状態.
		case Konst._K.enActDm.ead_fly1_f:		// 飛ばされの姿勢.
		case Konst._K.enActDm.ead_fly1_b:		// 飛ばされの姿勢.
		case Konst._K.enActDm.ead_fly2_f:		// 飛ばされの姿勢.
		case Konst._K.enActDm.ead_fly2_b:		// 飛ばされの姿勢.

			// 起き上がり/倒れ中に強制的に変わるキャラの状態.
		case Konst._K.enActDm.ead_awake:		// 起き上がる.
		case Konst._K.enActDm.ead_down:			// 倒れる.
		case Konst._K.enActDm.ead_downB:		// 倒れる.

		case Konst._K.enActDm.ead_death:		// 死亡.
		case Konst._K.enActDm.ead_off:			// 枠から消える.

			return true;

		// 現状なし.
		default:
			return false;
		}
	}



	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// その状態かによって攻撃力を出す.
	/// </summary>
	/// <returns>The attack power.</returns>
	public int GetAttackPower( Konst._K.enActMv _pActMv , bool jimmy_f )
	{
		/// numbPower の中身
		/// state パンチ状態
		/// ジミー2Pかどうか

		int attackPow;					// 攻撃力

		// Column index into the per-character power tables, with one slot from 0 to 21 per attack
		// action. An action not listed, such as eam_jump or eam_grasp, falls to 0 and so gets the
		// same power as eam_punchA.
		int atkNo = 0;

		switch( _pActMv )
		{
		case Konst._K.enActMv.eam_punchA:		// パンチ攻撃.
			atkNo = 0;
			break;
		case Konst._K.enActMv.eam_punchB:		// パンチ攻撃.
			atkNo = 1;
			break;
		case Konst._K.enActMv.eam_kick:			// キック攻撃.
			atkNo = 2;
			break;
		case Konst._K.enActMv.eam_ryubi:		// りゅうびげきき攻撃.
			atkNo = 3;
			break;
		case Konst._K.enActMv.eam_bakuma:		// ばくまつこうだん攻撃.
			atkNo = 4;
			break;
		case Konst._K.enActMv.eam_tensatu:		// てんさつ攻撃.
			atkNo = 5;
			break;
		case Konst._K.enActMv.eam_jkick:		// ジャンプキック攻撃.
			atkNo = 6;
			break;
		case Konst._K.enActMv.eam_headbutt:		// めまい攻撃.
			atkNo = 7;
			break;
		case Konst._K.enActMv.eam_elbow:		// ヒジ打ち攻撃.
			atkNo = 8;
			break;
		case Konst._K.enActMv.eam_sobut:		// そばっと攻撃.
			atkNo = 9;
			break;
		case Konst._K.enActMv.eam_spinhead:		// ぐるぐる頭突き攻撃.
			atkNo = 10;
			break;
		case Konst._K.enActMv.eam_finA:			// 必殺投げ攻撃.
			atkNo = 11;
			break;
		case Konst._K.enActMv.eam_finB:			// 必殺投げ攻撃.
			atkNo = 12;
			break;
		case Konst._K.enActMv.eam_finSp1:		// おきゃく攻撃.
			atkNo = 13;
			break;
		case Konst._K.enActMv.eam_finSp2:		// そうだん攻撃.
			atkNo = 14;
			break;
		case Konst._K.enActMv.eam_grpAtkA:		// つかみ攻撃.
			atkNo = 15;
			break;
		case Konst._K.enActMv.eam_grpAtkB:		// つかみ攻撃.
			atkNo = 16;
			break;
		case Konst._K.enActMv.eam_grpUKick:		// つかみ下段攻撃.
			atkNo = 17;
			break;
		case Konst._K.enActMv.eam_grpThrow:		// つかみ投げ.
			atkNo = 18;
			break;
		case Konst._K.enActMv.eam_itmDefV:		// アイテム防御縦.
			atkNo = 19;
			break;
		case Konst._K.enActMv.eam_itmDefH:		// アイテム防御横.
			atkNo = 20;
			break;
		case Konst._K.enActMv.eam_itmDefL:		// アイテム防御下段.
			atkNo = 21;
			break;
		default:
			atkNo = 0;
			break;
		}

		// The Billy row is read first and replaced by the Jimmy row when jimmy_f is set, so both
		// tables need at least 22 entries. For example, eam_kick with jimmy_f true returns
		// playerAtkPowerJimmy[2].
		attackPow = soPlayerAtkPoint.playerAtkPowerBilly[ atkNo ];

		if( jimmy_f == true )
		{
			attackPow = soPlayerAtkPoint.playerAtkPowerJimmy[ atkNo ];
		}


		return attackPow;
	}

	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// そのキャラのタイプから、体力数をだす.
	/// </summary>
	/// <returns>The person stamina.</returns>
	public int GetNewPersonStamina( Konst._K.enEnemyTypeNo charTypeNo , Konst._K.enEnmLv enemyLv )
	{
		int numbStamimaPoint;			// スタミナの数値(たる).

		// The row is the type number minus one, so enum value 1 reads row 0. The level picks the
		// middle index; column 0 is the stamina, and column 1 is the value read by
		// GetNewPersonSpeed.
		numbStamimaPoint = soEnmTypeDt.enmTypeDt[ (int)charTypeNo - 1 , (int)enemyLv , 0 ];

		return numbStamimaPoint;
	}

	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// そのキャラのタイプから、重さをだす.
	/// </summary>
	/// <returns>The new person speed.</returns>
	public int GetNewPersonSpeed( Konst._K.enEnemyTypeNo charTypeNo , Konst._K.enEnmLv enemyLv )
	{
		int numbMoveMagnepoint;			// 移動の数値.

		// Same row and level lookup as GetNewPersonStamina but with column 1, so a type whose
		// value is 0 would give row -1.
		numbMoveMagnepoint = soEnmTypeDt.enmTypeDt[ (int)charTypeNo - 1 , (int)enemyLv , 1 ];

		return numbMoveMagnepoint;
	}

	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 攻撃したときに、そのキャラにダメージを与える.
	/// </summary>
	/// <param name="_personSNo">Person S no.</param>
	/// <param name="_pActMv">Person act mv.</param>
	public void SetPersonStaminaFromDm( int _personSNo , Konst._K.enActMv _pActMv , int damageItemNo = -1 )
	{
		int stamina = 0;
		// The hit person's a_charNo selects the player table: value 1 sets billy_f, which kDt
		// turns into a player type. The Duel and OnlineDuel menus swap in the duel-specific
		// lookup.
		int personNo = personRefDt[ _personSNo ].a_charNo;
		bool billy_f = false;
		if( personNo == 1 ){ billy_f = true; }			// Duel用.

		Konst._K.enEnemyTypeNo playerTypeCharNo = kDt.GetPlayerTypeFromUseChrNo( billy_f );
		if( kDt.GetGameMenu() == Konst._K.enGameMenu.egm_Duel ||
			kDt.GetGameMenu() == Konst._K.enGameMenu.egm_OnlineDuel ){ playerTypeCharNo = kDt.GetPlayerTypeFromUseChrNoDuel( billy_f ); }

		// 投げられたのならアイテムのデータから物を取る.
		if( damageItemNo >= 0 )
		{
			// Thrown-item damage ignores _pActMv and uses the thrower's character type and the
			// item type as indexes into soThrowedDt.itemAtk, column 1. If the item has no thrower
			// (throwerID below 0), stamina stays 0 and the hit costs nothing.
			int throwerID = itemRefDt[ damageItemNo ].throwerNo;
			Konst._K.enItemName itemType = itemRefDt[ damageItemNo ].itemTypeNo;

			if( throwerID >= 0 )
			{
				Konst._K.enEnemyTypeNo throwerTypeNo = personRefDt[ throwerID ].charTypeNo;
				if(		throwerTypeNo == Konst._K.enEnemyTypeNo.eet_ply ||
					throwerTypeNo == Konst._K.enEnemyTypeNo.eet_Ex01 ||
					throwerTypeNo == Konst._K.enEnemyTypeNo.eet_Ex02 ||
					throwerTypeNo == Konst._K.enEnemyTypeNo.eet_non )
				{
					// Player-side and empty thrower types all share the eet_Ex01 row, so every
					// player-thrown item uses one damage set, whichever player threw it.
					throwerTypeNo = Konst._K.enEnemyTypeNo.eet_Ex01;
				}

				if( (int)itemType >= ITEM_ISOLATING_ANIME_ARRAY_A ||
					(int)itemType < 1 )
				{
					// Item numbers outside 1 to ITEM_ISOLATING_ANIME_ARRAY_A minus one fall back
					// to ein_C_Knife, which keeps the item index inside the range this check
					// allows.
					itemType = Konst._K.enItemName.ein_C_Knife;
				}
				stamina = soThrowedDt.itemAtk[ (int)throwerTypeNo , (int)itemType , 1 ];
			}
		}
		// プレイヤー以外の敵.
		else if( playerTypeCharNo != Konst._K.enEnemyTypeNo.eet_Ex01 &&
				playerTypeCharNo != Konst._K.enEnemyTypeNo.eet_Ex02 &&
				playerTypeCharNo != Konst._K.enEnemyTypeNo.eet_ply &&
				(int)playerTypeCharNo - 1 >= 0 )
		{
			// Reached when the player type from kDt is an ordinary enemy type (not Ex01, Ex02 or
			// ply, and with a value of at least 1). The column comes from the hit person's own
			// a_charState, not from _pActMv. grpThrow and grpUKick share 12, the item-defence
			// states reuse 5, and any unlisted state keeps 0.
			int atkNoForArray = 0;

			// 攻撃したプレイヤー
			switch( personRefDt[ _personSNo ].a_charState )
			{
			case Konst._K.enActMv.eam_punchA:		// パンチ攻撃.
				atkNoForArray = 0;
				break;
			case Konst._K.enActMv.eam_punchB:		// パンチ攻撃.
				atkNoForArray = 1;
				break;
			case Konst._K.enActMv.eam_kick:			// キック攻撃.
				atkNoForArray = 2;
				break;
			case Konst._K.enActMv.eam_ryubi:		// りゅうびげきき攻撃.
				atkNoForArray = 3;
				break;
			case Konst._K.enActMv.eam_bakuma:		// ばくまつこうだん攻撃.
				atkNoForArray = 4;
				break;
			case Konst._K.enActMv.eam_tensatu:		// てんさつ攻撃.
				atkNoForArray = 5;
				break;
			case Konst._K.enActMv.eam_jkick:		// ジャンプキック攻撃.
				atkNoForArray = 6;
				break;
			case Konst._K.enActMv.eam_headbutt:		// めまい攻撃.
				atkNoForArray = 7;
				break;
			case Konst._K.enActMv.eam_elbow:		// ヒジ打ち攻撃.
				atkNoForArray = 8;
				break;
			case Konst._K.enActMv.eam_sobut:		// そばっと攻撃.
				atkNoForArray = 9;
				break;
			case Konst._K.enActMv.eam_grpAtkA:		// つかみ攻撃.
				atkNoForArray = 10;
				break;
			case Konst._K.enActMv.eam_grpAtkB:		// つかみ攻撃.
				atkNoForArray = 11;
				break;
			case Konst._K.enActMv.eam_grpThrow:		// つかみ投げ.
				atkNoForArray = 12;
				break;
			case Konst._K.enActMv.eam_grpUKick:		// つかみ下段蹴り.
				atkNoForArray = 12;
				break;
			case Konst._K.enActMv.eam_spinhead:		// ぐるぐる頭突き攻撃.
				atkNoForArray = 13;
				break;
			case Konst._K.enActMv.eam_finA:			// 必殺投げ攻撃.
				atkNoForArray = 14;
				break;
			case Konst._K.enActMv.eam_finB:			// 必殺投げ攻撃.
				atkNoForArray = 15;
				break;

			// なぜかアイテム拾い状態だった場合.
			case Konst._K.enActMv.eam_itmDefV:		// アイテム防御縦.
			case Konst._K.enActMv.eam_itmDefH:		// アイテム防御横.
			case Konst._K.enActMv.eam_itmDefL:		// アイテム防御下段.
				atkNoForArray = 5;
				break;
			}

			// The level index and the last index are fixed at 0 here, unlike
			// GetAttackPowerFromEnemy, which passes the enemy level and the requested data column.
			stamina = soEnmAtkDt.enmPlayableAtkDt[ (int)playerTypeCharNo - 1 , 0 , atkNoForArray , 0 ];
		}
		// 味方.
		else
		{
			// キャラのタイプ取ります
			bool jimmy_f = false;

			// Otherwise the player table is used: Jimmy's values when the record at personNo has
			// playerType ept_Jim, and Billy's otherwise, looked up by _pActMv through
			// GetAttackPower.
			if( personRefDt[ personNo ].playerType == Konst._K.enPlayerTypeNo.ept_Jim )
			{
				jimmy_f = true;
			}

			stamina = GetAttackPower( _pActMv , jimmy_f );
		}

		// 計算.
		personRefDt[ _personSNo ].stamina = personRefDt[ _personSNo ].stamina - stamina;
		// Negative results are clamped to -1, while exactly zero stays 0. For example, stamina 20
		// hit for 30 becomes -10 and then -1, and stamina 30 hit for 30 stays 0.
		if( personRefDt[ _personSNo ].stamina < 0 )
		{
			personRefDt[ _personSNo ].stamina = -1;
		}
	}



	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// プレイヤーの得点加算を行う.
	/// </summary>
	public void SetPersonPointsFromAtk( int atkPersonNo , Konst._K.enActMv _pActMv , int hitItemNo , int damPersonNo )
	{
		int atkPower;					// 攻撃力
		// Index into playerAtkPoints; it stays 0 for actions not in the switch, so those score
		// like a punch.
		int nowArrayRow = 0;

		// アイテムに当たっているなら.
		if( hitItemNo >= 0 )
		{
			// An item hit scores by item type alone and skips both the action mapping and the
			// zero-stamina rule below.
			int itemType = (int)itemRefDt[ hitItemNo ].itemTypeNo;

			atkPower = soPlayerAtkPoint.playerAtkPointsItems[ itemType ];
		}
		// それ以外.
		else
		{
			switch( _pActMv )
			{
			case Konst._K.enActMv.eam_punchA:		// パンチ攻撃.
				nowArrayRow = 0;
				break;
			case Konst._K.enActMv.eam_punchB:		// パンチ攻撃.
				nowArrayRow = 0;
				break;
			case Konst._K.enActMv.eam_kick:			// キック攻撃.
				nowArrayRow = 1;
				break;
			case Konst._K.enActMv.eam_ryubi:		// りゅうびげきき攻撃.
				nowArrayRow = 11;
				break;
			case Konst._K.enActMv.eam_bakuma:		// ばくまつこうだん攻撃.
				nowArrayRow = 13;
				break;
			case Konst._K.enActMv.eam_tensatu:		// てんさつ攻撃.
				nowArrayRow = 12;
				break;
			case Konst._K.enActMv.eam_jkick:		// ジャンプキック攻撃.
				nowArrayRow = 5;
				break;
			case Konst._K.enActMv.eam_headbutt:		// めまい攻撃.
				nowArrayRow = 2;
				break;
			case Konst._K.enActMv.eam_elbow:		// ヒジ打ち攻撃.
				nowArrayRow = 8;
				break;
			case Konst._K.enActMv.eam_sobut:		// そばっと攻撃.
				nowArrayRow = 9;
				break;
			case Konst._K.enActMv.eam_spinhead:		// ぐるぐる頭突き攻撃.
				nowArrayRow = 10;
				break;

			case Konst._K.enActMv.eam_finA:			// 必殺投げ攻撃.
				nowArrayRow = 3;
				break;
			case Konst._K.enActMv.eam_finB:			// 必殺投げ攻撃.
				nowArrayRow = 4;
				break;
			case Konst._K.enActMv.eam_finSp1:		// おきゃく.
				nowArrayRow = 16;
				break;
			case Konst._K.enActMv.eam_finSp2:		// 相談.
				nowArrayRow = 17;
				break;

			case Konst._K.enActMv.eam_grpAtkA:		// つかみ攻撃.
				nowArrayRow = 15;
				break;
			case Konst._K.enActMv.eam_grpAtkB:		// ブレーン
				nowArrayRow = 7;
				break;
			case Konst._K.enActMv.eam_grpUKick:		// グロウカンセイ
				nowArrayRow = 14;
				break;
			case Konst._K.enActMv.eam_grpThrow:		// つかみなげ
				nowArrayRow = 6;
				break;
			}
			// Rows here do not follow the order used by GetAttackPower: punchA and punchB share
			// row 0, and the special and grab moves are spread over rows up to 17.
			atkPower = soPlayerAtkPoint.playerAtkPoints[ nowArrayRow ];

			// アイテム防御.
			if( 	_pActMv == Konst._K.enActMv.eam_itmDefV ||
					_pActMv == Konst._K.enActMv.eam_itmDefH ||
					_pActMv == Konst._K.enActMv.eam_itmDefL )
			{
				// Item-defence actions are not in the switch, so they first take row 0. That value
				// is then replaced by the points for the item the attacker holds, read through
				// possessingItemSNo.
				int possessingItemSNo = personRefDt[ atkPersonNo ].possessingItemSNo;
				int itemType = (int)itemRefDt[ possessingItemSNo ].itemTypeNo;

				atkPower = soPlayerAtkPoint.playerAtkPointsItems[ itemType ];
			}

			// 死んでいるなら、パンチ,キック,つかみ攻撃は0
			if( personRefDt[ damPersonNo ].stamina < 1 )
			{
				// Once the target's stamina is below 1, plain punches, kicks and the two grab
				// strikes give no points, while the other moves keep their points.
				switch( _pActMv )
				{
				case Konst._K.enActMv.eam_punchA:
				case Konst._K.enActMv.eam_punchB:
				case Konst._K.enActMv.eam_kick:
				case Konst._K.enActMv.eam_grpAtkA:
				case Konst._K.enActMv.eam_grpAtkB:
					atkPower = 0;
					break;
				}
			}
		}

		// 得点加算.
		if( atkPersonNo >= 0 && personRefDt[ atkPersonNo ] != null )
		{
			// Points go to the score key matching the attacker's personTypeNo. An attacker that is
			// neither 1P nor 2P, or that has a negative index, hands nothing to kDt.
			if( personRefDt[ atkPersonNo ].personTypeNo == Konst._K.enPersonTypeNo.ept_1P )
			{
				kDt.SetKeepingDt( Konst._K.enKeepingDt.ekd_scr1P , atkPower );
			}
			else if( personRefDt[ atkPersonNo ].personTypeNo == Konst._K.enPersonTypeNo.ept_2P )
			{
				kDt.SetKeepingDt( Konst._K.enKeepingDt.ekd_scr2P , atkPower );
			}
		}
	}



	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// ギミックに触れたときに、キャラにダメージを与える.
	/// </summary>
	public void SetEnemyDamageFromGimmick( int _personSNo , bool gimmick_f , Konst._K.enGmkType gmType )
	{
		// This starting value is always replaced, because every case of the switch below,
		// including default, assigns defStamina.
		int defStamina = 30;

		// No damage at all unless gimmick_f is set.
		if( gimmick_f == false ) { return; }

		switch( gmType )
		{
		// These amounts match the gimmick table in SetPersonDamageFromEnemy; changing one without
		// the other makes the same gimmick cost enemies and players different stamina.
		case	Konst._K.enGmkType.ecw_pilU:	// 上から.
			defStamina = 58;
			break;

		case	Konst._K.enGmkType.ecw_pilD:	// 下から.
			defStamina = 58;
			break;

		case	Konst._K.enGmkType.ecw_lnc2D:	// 触れると攻撃(それぞれの下から伸びる槍).
		case	Konst._K.enGmkType.ecw_lnc3D:
			defStamina = 128;
			break;

		case	Konst._K.enGmkType.ecw_gerR:	// 右向き側面衝.
		case	Konst._K.enGmkType.ecw_gerL:	// 左向き側面衝.
			// The side-gear gimmicks and any unlisted type deal 0 damage.
			defStamina = 0;
			break;

		case	Konst._K.enGmkType.ecw_saw:	// 丸のこ
			defStamina = 64;
			break;

		case	Konst._K.enGmkType.ecw_rck:	// ロック解除(エネミーには行かれない仕様...)
			defStamina = 80;
			break;


		default:	// 黒子など.
			defStamina = 0;
			break;
		}

		// 計算.
		personRefDt[ _personSNo ].stamina = personRefDt[ _personSNo ].stamina - defStamina;
		if( personRefDt[ _personSNo ].stamina < 0 )
		{
			personRefDt[ _personSNo ].stamina = -1;
		}
	}



	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 敵が攻撃したときに、キャラにダメージを与える.
	/// </summary>
	public void SetPersonDamageFromEnemy( int _personSNo , Konst._K.enActMv _enemyActMv , Konst._K.enEnemyTypeNo _enemyTypeNo , bool throw_f , bool gimmick_f , Konst._K.enGmkType gmType , int damageItemNo = -1 )
	{
		// The default of 30 survives only on the thrown path: when throw_f is set but damageItemNo
		// is negative, or when the thrown item has no thrower.
		int attackPow = 30;			// 攻撃力

		// ギミックなら
		if( gimmick_f == true )
		{
			switch( gmType )
			{
			case	Konst._K.enGmkType.ecw_pilU:	// 上から.
				attackPow = 58;
				break;

			case	Konst._K.enGmkType.ecw_pilD:	// 下から.
				attackPow = 58;
				break;

			case	Konst._K.enGmkType.ecw_lnc2D:	// 触れると攻撃(それぞれの下から伸びる槍).
			case	Konst._K.enGmkType.ecw_lnc3D:
				attackPow = 128;
				break;

			case	Konst._K.enGmkType.ecw_gerR:	// 右向き側面衝.
			case	Konst._K.enGmkType.ecw_gerL:	// 左向き側面衝.
				attackPow = 0;
				break;

			case	Konst._K.enGmkType.ecw_saw:	// 丸のこ
				attackPow = 64;
				break;

			case	Konst._K.enGmkType.ecw_rck:	// ロック解除(エネミーには行かれない仕様...)
				attackPow = 80;
				break;


			default:	// 黒子など.
				attackPow = 0;
				break;
			}
		}
		// 直接攻撃.
		else if( throw_f != true )
		{
			// プレイヤーからエネミーへの攻撃
			if( _enemyTypeNo == Konst._K.enEnemyTypeNo.eet_ply )
			{
				// キャラのタイプ取ります
				bool jimmy_f = false;
				// Maps person 0 to 1 and 1 to 0, so this path expects the two players at indexes 0
				// and 1. It reads the other player's type to choose between the Jimmy and Billy
				// tables.
				int anotherPersonNo = _personSNo * -1 + 1;
				if( personRefDt[ anotherPersonNo ].playerType == Konst._K.enPlayerTypeNo.ept_Jim )
				{
					jimmy_f = true;
				}

				attackPow = GetAttackPower( _enemyActMv , jimmy_f );
			}
			else
			{
				// Both multipliers stay 1 outside the survival menus. In Survival and
				// OnlineSurvival, the status value for this type and level and the shared atkMag
				// scale the table damage.
				float svEnmPow = 1f;
				float svEnmMag = 1f;
				if( kDt.GetGameMenu() == Konst._K.enGameMenu.egm_Survival ||
					kDt.GetGameMenu() == Konst._K.enGameMenu.egm_OnlineSurvival )
				{
					svEnmPow = svDt.svEnemyStatus[ (int)_enemyTypeNo - 1 , (int)personRefDt[ _personSNo ].a_enemyLv , 0 ];
					svEnmMag = kDt.svNumDt.atkMag;
				}

				// 敵から味方への攻撃
				float atkD = GetAttackPowerFromEnemy( _personSNo , _enemyActMv , _enemyTypeNo , personRefDt[ _personSNo ].a_enemyLv , Konst._K.enEnmAtkDt.eead_power , damageItemNo );
				// Rounds down after both multipliers: a table value of 30 with status 1.5 and
				// atkMag 1.2 gives 54.
				attackPow = Mathf.FloorToInt( atkD * svEnmPow * svEnmMag );
			}

		}
		// 投げ.
		else if( damageItemNo >= 0 )
		{
			// Repeats the item lookup in SetPersonStaminaFromDm: player and empty thrower types
			// share the eet_Ex01 row, and out-of-range item types fall back to the knife.
			int throwerID = itemRefDt[ damageItemNo ].throwerNo;
			Konst._K.enItemName itemType = itemRefDt[ damageItemNo ].itemTypeNo;

			if( throwerID >= 0 )
			{
				Konst._K.enEnemyTypeNo throwerTypeNo = personRefDt[ throwerID ].charTypeNo;
				if(		throwerTypeNo == Konst._K.enEnemyTypeNo.eet_ply ||
					throwerTypeNo == Konst._K.enEnemyTypeNo.eet_Ex01 ||
					throwerTypeNo == Konst._K.enEnemyTypeNo.eet_Ex02 ||
					throwerTypeNo == Konst._K.enEnemyTypeNo.eet_non )
				{
					throwerTypeNo = Konst._K.enEnemyTypeNo.eet_Ex01;
				}
				if( (int)itemType >= ITEM_ISOLATING_ANIME_ARRAY_A ||
					(int)itemType < 1 )
				{
					itemType = Konst._K.enItemName.ein_C_Knife;
				}
				attackPow = soThrowedDt.itemAtk[ (int)throwerTypeNo , (int)itemType , 1 ];
			}
		}



		// 計算.
		personRefDt[ _personSNo ].stamina = personRefDt[ _personSNo ].stamina - attackPow;
		if( personRefDt[ _personSNo ].stamina < 0 )
		{
			personRefDt[ _personSNo ].stamina = -1;
		}
	}



	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// どれくらいの攻撃力,ダメージかをとります.
	/// </summary>
	private int GetAttackPowerFromEnemy( int personNo , Konst._K.enActMv _enemyActMv , Konst._K.enEnemyTypeNo _enemyTypeNo , Konst._K.enEnmLv _enmLv , Konst._K.enEnmAtkDt getDt , int damageItemNo )
	{
		int attackPow;

		// The type value minus one is the table row, so a type value of 0 or less gives a negative
		// row and takes the first branch below.
		int charNo = (int)_enemyTypeNo - 1;
		int atkNo = 0;

		// Same column mapping as the enemy branch of SetPersonStaminaFromDm, except that the
		// item-defence states use 13 here instead of 5. Unlisted actions set attackPow to 1, but
		// every branch below assigns attackPow again, and their atkNo stays 0.
		switch( _enemyActMv )
		{
		case Konst._K.enActMv.eam_punchA:		// パンチ攻撃.
			atkNo = 0;
			break;
		case Konst._K.enActMv.eam_punchB:		// パンチ攻撃.
			atkNo = 1;
			break;
		case Konst._K.enActMv.eam_kick:			// キック攻撃.
			atkNo = 2;
			break;
		case Konst._K.enActMv.eam_ryubi:		// りゅうびげきき攻撃.
			atkNo = 3;
			break;
		case Konst._K.enActMv.eam_bakuma:		// ばくまつこうだん攻撃.
			atkNo = 4;
			break;
		case Konst._K.enActMv.eam_tensatu:		// てんさつ攻撃.
			atkNo = 5;
			break;
		case Konst._K.enActMv.eam_jkick:		// ジャンプキック攻撃.
			atkNo = 6;
			break;
		case Konst._K.enActMv.eam_headbutt:		// めまい攻撃.
			atkNo = 7;
			break;
		case Konst._K.enActMv.eam_elbow:		// ヒジ打ち攻撃.
			atkNo = 8;
			break;
		case Konst._K.enActMv.eam_sobut:		// そばっと攻撃.
			atkNo = 9;
			break;
		case Konst._K.enActMv.eam_grpAtkA:		// つかみ攻撃.
			atkNo = 10;
			break;
		case Konst._K.enActMv.eam_grpAtkB:		// つかみ攻撃.
			atkNo = 11;
			break;
		case Konst._K.enActMv.eam_grpThrow:		// つかみ投げ.
			atkNo = 12;
			break;
		case Konst._K.enActMv.eam_grpUKick:		// つかみ下段蹴り.
			atkNo = 12;
			break;

		case Konst._K.enActMv.eam_spinhead:		// ぐるぐる頭突き攻撃.
			atkNo = 13;
			break;
		case Konst._K.enActMv.eam_finA:			// 必殺投げ攻撃.
			atkNo = 14;
			break;
		case Konst._K.enActMv.eam_finB:			// 必殺投げ攻撃
			atkNo = 15;
			break;

		// アイテム取得
		case Konst._K.enActMv.eam_itmDefV:		// アイテム防御縦.
		case Konst._K.enActMv.eam_itmDefH:		// アイテム防御横.
		case Konst._K.enActMv.eam_itmDefL:		// アイテム防御下段.
			atkNo = 13;
			break;
		default:
			attackPow = 1;
			break;
		}



		////// 0になる人は反射になるのでprint禁止******
		if( charNo < 0 )
		{
			// A negative row returns 0 for any getDt whose value is above zero, and 30 otherwise,
			// without reading any table.
			if( getDt > 0 )
			{
				attackPow = 0;
			}
			else
			{
				attackPow = 30;
			}
		}
		// 投。弾。
		else if( damageItemNo >= 0 )
		{
			// The item lookup ignores getDt and always reads column 1 of the item table. With no
			// thrower, the result is 30.
			int throwerID = itemRefDt[ damageItemNo ].throwerNo;
			Konst._K.enItemName itemType = itemRefDt[ damageItemNo ].itemTypeNo;

			if( throwerID >= 0 )
			{
				Konst._K.enEnemyTypeNo throwerTypeNo = personRefDt[ throwerID ].charTypeNo;
				if(		throwerTypeNo == Konst._K.enEnemyTypeNo.eet_ply ||
					throwerTypeNo == Konst._K.enEnemyTypeNo.eet_Ex01 ||
					throwerTypeNo == Konst._K.enEnemyTypeNo.eet_Ex02 ||
					throwerTypeNo == Konst._K.enEnemyTypeNo.eet_non )
				{
					throwerTypeNo = Konst._K.enEnemyTypeNo.eet_Ex01;
				}
				if( (int)itemType >= ITEM_ISOLATING_ANIME_ARRAY_A ||
					(int)itemType < 1 )
				{
					itemType = Konst._K.enItemName.ein_C_Knife;
				}
				attackPow = soThrowedDt.itemAtk[ (int)throwerTypeNo , (int)itemType , 1 ];
			}
			else
			{
				attackPow = 30;
			}
		}
		else
		{
			// personNo's a_charNo selects a second record. When that record is 1P or 2P, the
			// playable table is read at the enemy level and the requested column, unscaled.
			int personType = personRefDt[ personNo ].a_charNo;
			// エネミーなら
			if( personRefDt[ personType ].personTypeNo == Konst._K.enPersonTypeNo.ept_1P ||
				personRefDt[ personType ].personTypeNo == Konst._K.enPersonTypeNo.ept_2P )
			{
				attackPow = soEnmAtkDt.enmPlayableAtkDt[ charNo , (int)_enmLv , atkNo , (int)getDt ];
			}
			// 味方なら
			else
			{
				// For other records, the eead_dmact column is returned as stored because
				// SetPersonDamageReactionFromEnemy casts it to a reaction type. Every other column
				// is scaled by that record's atkPow as a percentage: a table value of 40 with
				// atkPow 150 gives floor(40 * 150 / 100) = 60.
				if( getDt == Konst._K.enEnmAtkDt.eead_dmact )
				{
					attackPow = Mathf.FloorToInt( (float)soEnmAtkDt.enmAtkDt[ charNo , (int)_enmLv , atkNo , (int)getDt ] );
				}
				else
				{
					attackPow = Mathf.FloorToInt( (float)soEnmAtkDt.enmAtkDt[ charNo , (int)_enmLv , atkNo , (int)getDt ] *
												(float)personRefDt[ personType ].atkPow / 100f );
				}
			}
		}


		return attackPow;
	}



	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 投げられた時にうける, y座標/X座標変化をセット取得.
	/// </summary>
	public void SetEnemyAtkToPlayerFly( Konst._K.enEnmAtkDmType enmAtkDmType , ref float vx , ref float vy )
	{
		// The damage type's enum value is the row; column 0 gives the X change and column 1 the Y
		// change.
		vx = soEnmAtkDt.enmFlyOrbitDt[ (int)enmAtkDmType , 0 ];
		vy = soEnmAtkDt.enmFlyOrbitDt[ (int)enmAtkDmType , 1 ];
	}



	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// アボの投げ関連の値をセット取得.
	/// </summary>
	public void SetEnemyThrowDt( Konst._K.enEnemyTypeNo _enemyTypeNo , Konst._K.enEnmLv _enemyLv , ref float vx , ref float vy , ref int rsvDam )
	{
		// Only eet_Abo and eet_Kod have per-level throw-type tables; any other enemy type uses row
		// 0 of enmThrowDt.
		int getNo = 0;

		if( _enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Abo )
		{
			getNo = soEnmAtkDt.enmAboThrowType[ (int)_enemyLv ];
		}

		if( _enemyTypeNo == Konst._K.enEnemyTypeNo.eet_Kod )
		{
			getNo = soEnmAtkDt.enmKodThrowType[ (int)_enemyLv ];
		}

		// X is negated on the way out, so a stored 4 comes back as -4. Column 2 is truncated to
		// int for the reserved damage.
		vx = soEnmAtkDt.enmThrowDt[ getNo , 0 ] * -1f;
		vy = soEnmAtkDt.enmThrowDt[ getNo , 1 ];
		rsvDam = (int)soEnmAtkDt.enmThrowDt[ getNo , 2 ];
	}

	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// ブルーノの連続攻撃関連の値取得.
	/// </summary>
	public void GetBrunoffThrowDt( Konst._K.enEnmLv enemyLv , ref int times , ref int powA , ref int powB , ref int decFr )
	{
		// Columns 0 to 3 of the level's row fill times, powA, powB and decFr, in that order.
		times = soEnmAtkDt.enmBruThrowType[ (int)enemyLv , 0 ];
		powA  = soEnmAtkDt.enmBruThrowType[ (int)enemyLv , 1 ];
		powB  = soEnmAtkDt.enmBruThrowType[ (int)enemyLv , 2 ];
		decFr = soEnmAtkDt.enmBruThrowType[ (int)enemyLv , 3 ];
	}


	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 体力ダメージによる挙動の反応.
	/// </summary>
	public Konst._K.enEnmAtkDmType SetPersonDamageReactionFromEnemy( int _personSNo , Konst._K.enActMv _enemyActMv , Konst._K.enEnemyTypeNo _enemyTypeNo , int damageItemNo )
	{
		// データより取得
		int attackAct = GetAttackPowerFromEnemy( _personSNo , _enemyActMv , _enemyTypeNo , personRefDt[ _personSNo ].a_enemyLv , Konst._K.enEnmAtkDt.eead_dmact , damageItemNo );

		// The eead_dmact column holds an enEnmAtkDmType value, so the int from
		// GetAttackPowerFromEnemy is cast straight back. The level comes from the hit person's own
		// record.
		return (Konst._K.enEnmAtkDmType)attackAct;
	}

	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// 吹き飛ばないダメージがあるならtrue.
	/// </summary>
	public bool IsNonFlyDamage( int _personSNo , Konst._K.enActMv _enemyActMv , Konst._K.enEnemyTypeNo _enemyTypeNo , int damageItemNo )
	{
		bool isNonFlyDam = false;

		// データより取得
		Konst._K.enEnmAtkDmType attackAct = SetPersonDamageReactionFromEnemy( _personSNo , _enemyActMv , _enemyTypeNo , damageItemNo );

		// Only the eef_Kagami and eef_Kubifuri reactions count as non-flying damage.
		if( attackAct == Konst._K.enEnmAtkDmType.eef_Kagami ||
			attackAct == Konst._K.enEnmAtkDmType.eef_Kubifuri )
		{
			isNonFlyDam = true;
		}

		return isNonFlyDam;
	}


	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// プレイヤーの必殺投げで,敵に加わる効果値を持ち出す
	/// </summary>
	public float GetFlyDtFromPlayerAtk( ref float height , int personNo , Konst._K.enActMv stateEnmDmTec , ref float addJumpX , ref float addJumpXBuffer , ref float addJumpY , ref float addMoveY , ref float jumpVy , float playerDir)
	{
		// All four outputs are reset first, so moves not in the switch still leave defined values.
		// addJumpY and addMoveY stay 0 on every path.
		addJumpX = 0f;				//////// 一フレームの移動地
		addJumpY = 0f;
		addMoveY = 0f;				// 画像のみの移動に活用
		jumpVy = 0f;				// 画像のみの移動に活用

		// Speed and height default to 30 and 5 for any action not listed.
		float dir = playerDir;		// 移動に影響するのはプレイヤーの方向
		float se_agi = 30f;			// 移動速さX軸
		float se_hei = 5f;			// ジャンプの高さY軸
		////////////////// 攻撃毎に変更
		switch( stateEnmDmTec )
		{
		case Konst._K.enActMv.eam_finA:		// ボールを投げる

			se_agi = 30f;
			se_hei = 7.5f;
			break;
		case Konst._K.enActMv.eam_finB:		// 相手が武器持ってたらそれを投げる

			se_agi = 50f;
			se_hei = 6.5f;
			break;
		case Konst._K.enActMv.eam_tensatu:	// 回して離す

			se_agi = 5f;
			se_hei = 12f;
			break;
		case Konst._K.enActMv.eam_bakuma:	// ２連で爆発

			float vx	= 1f;
			float vy	= 1f;
			// Only bakuma reads the attacker. When the player record at personNo's a_charNo is
			// ept_Jim, bakuma2PDt scales speed and height as percentages, so a dmVx of 120 gives
			// 350 * 1.2 = 420.
			int getPlayerCharNo = personRefDt[ personNo ].a_charNo;
			if( getPlayerCharNo >= 0 )
			{
				if( personRefDt[ getPlayerCharNo ].playerType == Konst._K.enPlayerTypeNo.ept_Jim )
				{
					vx = bakuma2PDt.dmVx / 100f;
					vy = bakuma2PDt.dmVy / 100f;
				}
			}

			se_agi = 350f * vx;
			se_hei = 3f * vy;
			break;
		case Konst._K.enActMv.eam_ryubi:	// 回りながら飛ぶ

			se_agi = 30f;
			se_hei = 10f;
			break;
		case Konst._K.enActMv.eam_headbutt:		// 頭ぶつけながら上へ

			se_agi = 30f;
			se_hei = 8f;
			break;
		case Konst._K.enActMv.eam_spinhead:		//スピンヘッド

			se_agi = 200f;
			se_hei = 10f;
			break;
		case Konst._K.enActMv.eam_sobut:		// そばっと

			se_agi = 40f;
			se_hei = 8f;
			break;
		case Konst._K.enActMv.eam_grpUKick:		// 後に引き倒す

			// A negative speed moves the target against playerDir.
			se_agi = -25f;
			se_hei = 8.5f;
			break;
		case Konst._K.enActMv.eam_grpThrow:		// はねなげ

			se_agi = 140f;
			se_hei = 3.5f;
			break;
		case Konst._K.enActMv.eam_finSp1:		// おきゃく
		case Konst._K.enActMv.eam_finSp2:		// そうだん

			se_agi = 130f;
			se_hei = 1.5f;
			break;

		default:break;
		}

		// addJumpXBuffer keeps the unscaled value, addJumpX is that value times updateTimeDelta
		// times 5, and jumpVy is the height times 5. For finB with dir 1 and updateTimeDelta 0.02,
		// this gives 50, 5 and 32.5.
		addJumpXBuffer = dir * se_agi;
		addJumpX = dir * se_agi * updateTimeDelta * 5f;		
		jumpVy = se_hei * 5f;


		// height is returned as passed in, because nothing here changes it.
		return height;
	}



	////////////////////////////////////////////////////////////////
	/// <summary>
	/// フィニッシュフラグか.
	/// </summary>
	public bool IsFinishFlag( int personNo )
	{
		bool retFlag = false;

		// Negative or out-of-range indexes read as false; the two setters below do no range check.
		if( personNo >= 0 && personRefDt.Length > personNo )
		{
			retFlag = personRefDt[ personNo ].fin_f;
		}

		return retFlag;
	}
	public void SetFinishFlagOn( int personNo )
	{
		personRefDt[ personNo ].fin_f = true;
	}
	public void SetFinishFlagOff( int personNo )
	{
		personRefDt[ personNo ].fin_f = false;
	}
	private void SetFinishFlags()
	{
		// Clears the first 50 records, so personRefDt must hold at least 50 entries.
		for( int i = 0 ; i < 50 ; ++i )
		{
			SetFinishFlagOff( i );
		}
	}



	////////////////////////////////////////////////////////////////
	/// <summary>
	/// つかみ攻撃を行うキャラの状態設定.
	/// </summary>
	public void SetGrasperAtkDt( Konst._K.enActMv grasperState , int grasperKomaNo )
	{
		// Stores a single shared grasper state and frame, read back by the no-argument
		// GetGrasperAtkState and GetGrasperAtkKomaNo, so a later call overwrites an earlier
		// grasper's values.
		grasperAtkState = grasperState;
		grasperAtkKomaNo = grasperKomaNo;
	}
	
	////////////////////////////////////////////////////////////////
	/// <summary>
	/// つかみ攻撃を行うキャラの状態設定.
	/// </summary>
	public void SetGrasperAtkDt( int grasperID , Konst._K.enActMv grasperState , int grasperKomaNo )
	{
		// This overload writes straight into the grasper's own record, setting its action state
		// and animation frame, and leaves the shared fields alone.
		personRefDt[ grasperID ].charState	= grasperState;
		personRefDt[ grasperID ].animeIndex	= grasperKomaNo;
	}
	


	////////////////////////////////////////////////////////////////
	/// <summary>
	/// つかみ攻撃を行うキャラの状態取得.
	/// </summary>
	public Konst._K.enActMv GetGrasperAtkState()
	{
		return grasperAtkState;
	}

	public Konst._K.enActMv GetGrasperAtkState( int preyID )
	{
		// Follows the prey's predatorNo link to the grasper's record, so preyID must currently be
		// held, with a predatorNo that is not negative.
		return personRefDt[ personRefDt[ preyID ].predatorNo ].charState;
	}



	////////////////////////////////////////////////////////////////
	/// <summary>
	/// つかみ攻撃を行うキャラのコマ番号取得.
	/// </summary>
	public int GetGrasperAtkKomaNo()
	{
		return grasperAtkKomaNo;
	}



	////////////////////////////////////////////////////////////////
	/// <summary>
	/// つかみ攻撃が解除されたので、初期化.
	/// </summary>
	public void SetClearGraspStateDt( int predetorID )
	{
		int preyNo = personRefDt[ predetorID ].preyNo;

		// A predator without a prey has nothing to clear.
		if( preyNo < 0 ) { return; }

		bool grasping_f = false;

		// その相手が投げられ中/やられ中の状態かどうか.
		switch( personRefDt[ preyNo ].charDamage )
		{
		case Konst._K.enActDm.ead_grasp:		// つかみ受け.
		case Konst._K.enActDm.ead_grpDmA:		// つかみ打ち.
		case Konst._K.enActDm.ead_grpDmB:		// つかみ打ち.
		case Konst._K.enActDm.ead_grpUKick:		// つかみ下段蹴り.
		case Konst._K.enActDm.ead_grpThrow:		// つかみ投げ.
		case Konst._K.enActDm.ead_grpFlyA:		// つかみ
		case Konst._K.enActDm.ead_grpFlyB:		// つかみ後転
		case Konst._K.enActDm.ead_graspPr:		// つかみ準備.
		case Konst._K.enActDm.ead_grpDmC:		// つかみ打ち.
		case Konst._K.enActDm.ead_grpDmD:		// つかみ打ち.

		case Konst._K.enActDm.ead_groggy:		// グロッギー中.

			// While the prey is in any grab-related damage state or groggy, the link is kept. The
			// link is only undone once the prey has left those states.
			grasping_f	= true;		// まだ掴まれ中
			break;
		}

		// 掴み攻撃ではない
		if( grasping_f != true )
		{
			// Both sides of the link are cleared together with any damage reserved for the throw,
			// so neither record is left pointing at the other.
			personRefDt[ preyNo ].predatorNo				= -1;
			personRefDt[ preyNo ].reservedThrownDamage	= 0;
			personRefDt[ predetorID ].preyNo				= -1;
		}
	}



	////////////////////////////////////////////////////////////////
	/// <summary>
	/// つかまれ攻撃されているキャラの状態初期化.
	/// </summary>
	public void SetClearGraspedStateDt( int personNo )
	{
	}



	////////////////////////////////////////////////////////////////
	/// <summary>
	/// グロッギー情報作成.
	/// </summary>
	public int GetGroggyNo( float posX , float posZ , int rectPosX , int width , float dir , Konst._K.enEnemyTypeNo enemyTypeNo , int personNo )
	{
		int retNo = 0;

		// Takes the first slot whose use_f is clear, fills it and increments groggyTotalNowNo.
		// When all GROGGY_TOTAL_NO slots are in use, it returns 0 without taking a slot or
		// changing the count.
		for( int i = 0 ; i < GROGGY_TOTAL_NO ; ++i )
		{
			if( grgDt[ i ].use_f != true )
			{
				retNo						= i;
				grgDt[ i ].use_f			= true;
				grgDt[ i ].posX				= posX;
				grgDt[ i ].posZ				= posZ;
				grgDt[ i ].rectPosX			= rectPosX;
				grgDt[ i ].width			= width;
				grgDt[ i ].dirX				= dir;
				grgDt[ i ].enemyTypeNo		= enemyTypeNo;
				grgDt[ i ].personNo			= personNo;
				++groggyTotalNowNo;
				return retNo;
			}
		}

		return retNo;
	}



	////////////////////////////////////////////////////////////////
	/// <summary>
	/// グロッギー破壊.
	/// </summary>
	public void DestroyGroggyNo( ref int grgNo )
	{
		// Negative numbers are ignored, and grgNo is set to -1 at the end, so calling this twice
		// with the same variable frees the slot only once.
		if( grgNo < 0 ) { return; }

		grgDt[ grgNo ].use_f			= false;
		grgDt[ grgNo ].posX				= 0;
		grgDt[ grgNo ].posZ				= 0;
		grgDt[ grgNo ].rectPosX			= 0;
		grgDt[ grgNo ].width			= 0;
		grgDt[ grgNo ].dirX				= 0;
		grgDt[ grgNo ].enemyTypeNo		= Konst._K.enEnemyTypeNo.eet_non;
		--groggyTotalNowNo;
		grgDt[ grgNo ].personNo			= -1;

		// Keeps the count from going below 0 if slots are freed more often than they were taken.
		if( groggyTotalNowNo < 0 )
		{
			groggyTotalNowNo = 0;
		}

		grgNo = -1;
	}



	////////////////////////////////////////////////////////////////
	/// <summary>
	/// グロッギー位置関連情報登録.
	/// </summary>
	public void SetGroggingDt( float posX , float posZ , float dir , int groggyNo )
	{
		// Updates position and facing only; the slot must already have been taken through
		// GetGroggyNo.
		grgDt[ groggyNo ].posX				= posX;
		grgDt[ groggyNo ].posZ				= posZ;
		grgDt[ groggyNo ].dirX				= dir;
	}



	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// そのキャラのグロッギー番号取得.
	/// </summary>
	public int  GetGroggyNo( int personNo )
	{
		// Returns the first slot whose personNo matches, or -1 when none does.
		int retNo = -1;

		for( int i = 0 ; i < GROGGY_TOTAL_NO ; ++i )
		{
			if( grgDt[ i ].personNo == personNo )
			{
				retNo = i;
				return retNo;
			}
		}

		return retNo;
	}



	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// グロッギーの敵にフィニッシュ攻撃したかどうか.
	/// </summary>
	public bool IsFinAtkFromGroggingEnemy( int personNo , float oriPosX , float posPX , float posPZ , float widthPX , float widthPZ ,
											float dir , Konst._K.enGraspDir grpDir , ref int graspedNo )
	{
		// 出力値初期化
		bool ret = false;

		// 敵が存在しなければ
		if( groggyTotalNowNo < 1 ) { return ret; }

		// 判定1キャラごとに行う分基準データの参照数を記憶する
		int chkNo = groggyTotalNowNo;

		// chkNo counts down the in-use slots visited, so the scan stops after groggyTotalNowNo of
		// them even if later slots remain. This relies on the count matching the number of slots
		// with use_f set.
		for( int i = 0 ; i < GROGGY_TOTAL_NO ; ++i )
		{
			// 生存
			if( grgDt[ i ].use_f == true )
			{
				// ユーザー情報取得
				Konst._K.enPersonTypeNo personType		= personRefDt[ personNo ].personTypeNo;
				// A candidate is rejected when it shares the attacker's personTypeNo, is grabbed
				// by 1P or 2P, or is no longer ead_groggy. Outside egm_2PHit, a 1P attacker also
				// cannot hit a 2P target, and the reverse.
				Konst._K.enPersonTypeNo necroGroType	= personRefDt[ grgDt[ i ].personNo ].personTypeNo;

				// あたり判定フラグ初期値は当たっているとしたので、あたっていない条件を加えていく
				bool judge_f = true;

				// 自分の情報をもとに影響を定めたいからキーが合うのは駄目
				if( personType == necroGroType )					 { judge_f = false; }

				// 掴みと当たっていないか
				if( graspBy1P == grgDt[ i ].personNo ||
					graspBy2P == grgDt[ i ].personNo )				 { judge_f = false; }

				// グロッギー状態以外除外
				if( personRefDt[ grgDt[ i ].personNo ].charDamage != Konst._K.enActDm.ead_groggy ) { judge_f = false; }

				// ゲームモードがタマゴ以外での条件
				if( kDt.GetGameMode() != Konst._K.enGameMode.egm_2PHit )
				{
					///// プレイ為1PならNPC2Pプレイヤー使用時 の判定除外
					if(	personType == Konst._K.enPersonTypeNo.ept_1P &&
						necroGroType == Konst._K.enPersonTypeNo.ept_2P )
					{
						judge_f = false;
					}
					///// プレイ為2PならNPC1Pプレイヤー使用時 の判定除外
					if(	personType == Konst._K.enPersonTypeNo.ept_2P &&
						necroGroType == Konst._K.enPersonTypeNo.ept_1P )
					{
						judge_f = false;
					}
				}

				if( judge_f == true )
				{
					// 判定
					float grgWidth = grgDt[ i ].width * 5f;
					// The stored width is scaled by 5 and centred on posX: width 10 at posX 100
					// gives a 50-wide box starting at 75. That box is tested against the
					// attacker's box, and then IsRectGroggingAndPlayer checks facing and grab
					// direction.
					float grPosX = grgDt[ i ].posX - grgWidth / 2f;
					if( CheckXZRects( posPX , posPZ , widthPX , grPosX , grgDt[ i ].posZ , grgWidth ) == true &&
						IsRectGroggingAndPlayer( oriPosX , grgDt[ i ].posX , grgDt[ i ].dirX , dir , grpDir , grgDt[ i ].enemyTypeNo ) == true )
					{
						ret = true;
						// The first matching slot wins and its personNo goes to graspedNo;
						// graspedNo is left untouched when nothing matches.
						graspedNo = grgDt[ i ].personNo;
						return ret;
					}
				}
				
				// 計算数を1つ少なくして負荷を減らす
				--chkNo;
				if( chkNo < 1 ) { return ret; }
			}
		}

		return ret;
	}

	/////////////////////////////////////////////////////////////////////
	/// <summary>
	/// グロッギー中のプレイヤーがいるかどうか（掴みキャラの接近用）.
	/// </summary>
	public bool IsGroggyPlayers()
	{
		for( int i = 0 ; i < PLAYER_MAX_NO ; ++i )
		{
			int id = playerRefDt[ i ].id;
			// Player slots with a negative id are skipped, and the first player found in
			// ead_groggy makes the result true.
			if( id >= 0 && personRefDt[ id ].charDamage == Konst._K.enActDm.ead_groggy ) { return true; }
		}

		return false;
	}

}
