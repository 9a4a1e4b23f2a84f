/*
 * Builds per-koma animation rows for players and enemies on demand from compact move and damage
 * specs. MvDt and DmDt, which subclasses override, return a loop target followed by one (frames,
 * body box, attack box) triple per koma. SetAnimePr turns each triple's box indices into
 * coordinates from bodyRc and atkRc and appends one blank koma. Subclasses swap in palettes,
 * grasp-release offsets and the jumping headbutt through virtual properties. The item helpers
 * derive held-item offsets from item size and from whether the item is carried overhead.
 */
using UnityEngine;
using Konst;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

// キャラのアニメデータ（プレイヤー・敵共通）
// animePr の1行が1コマ：
//	0 コマのフレーム数
//	1 leftToCenter（スプライト左端からキャラ中心まで、ドット）
//	2 表示Y補正（ドット、0なら補正なし）
//	3-6 攻撃判定１  7-10 攻撃判定２  11-14 食らい判定１（大枠）  15-18 食らい判定２（小枠）
// 判定は x,y,幅,高さ（ドット＝5px）。x はキャラ位置から向いている方向へ、y は足元から上へ
public class AnimeDt_Base : MonoBehaviour {

	/// <summary>
	/// Each animePr row has columns 0 to 18; SetAnimePr never writes column 2, so it stays 0.
	/// </summary>
	const int ANIME_PR_MAX = 19;
	const int LEFT_TO_CENTER = 16;		// スプライト幅32ドットの中心

	// 食らい判定（大枠・小枠）
	protected const int BS = 0, BC = 1, BA = 2, BF = 3, BL = 4;
	/// <summary>
	/// Each row holds the large box and then the small box, four values each, and they are copied
	/// into columns 11–18 in that order.
	/// </summary>
	static readonly int[][] bodyRc = {
		new int[] {  -5, 0, 10, 36,   -3, 8,  6, 20 },	// BS 立ち
		new int[] {  -5, 0, 10, 24,   -3, 4,  6, 14 },	// BC しゃがみ
		new int[] {  -5, 4, 10, 28,   -3, 8,  6, 16 },	// BA 空中
		new int[] { -12, 4, 24, 14,   -8, 6, 16,  8 },	// BF 吹っ飛び
		new int[] { -16, 0, 32,  8,  -10, 0, 20,  6 },	// BL ダウン
	};
	// 攻撃判定（１・２）体の前方（パンチは敵AIの接近距離 rangeAtkNear 28ドット、キックはその先まで届く）
	protected const int A0 = 0, AP = 1, AK = 2, AJ = 3, AH = 4, AE = 5, AS = 6, AW = 7;
	/// <summary>
	/// Rows are indexed by the attack constants. Only AS has a second box, and its negative x
	/// places that box behind the body.
	/// </summary>
	static readonly int[][] atkRc = {
		new int[] { 0,  0,  0,  0,    0, 0,  0,  0 },	// A0 なし
		new int[] { 3, 22, 20,  8,    0, 0,  0,  0 },	// AP パンチ
		new int[] { 3, 12, 22, 12,    0, 0,  0,  0 },	// AK キック
		new int[] { 2,  4, 18, 14,    0, 0,  0,  0 },	// AJ 跳び蹴り
		new int[] { 2, 24, 20, 12,    0, 0,  0,  0 },	// AH 頭突き
		new int[] { 2, 16, 14, 10,    0, 0,  0,  0 },	// AE 肘
		new int[] { 2,  8, 18, 16,  -20, 8, 18, 16 },	// AS 回転（前後）
		new int[] { 3, 14, 26, 14,    0, 0,  0,  0 },	// AW 武器を振る
	};

	// 掴みから離れる位置 x,y（enGraspedRelease 順、ドット、x は掴んだ側の leftToCenter から前方へ）
	static readonly float[] grpRelStd = { 30,0, 30,0, 28,0, 4,8, 32,0, 4,0, 30,0, 30,0, 30,0, 30,0 };

	// 各キャラが違う所だけ差し替える
	protected virtual Pal[,] palDt { get { return null; } }		// Lv01～ の色
	protected virtual Pal[,] palDt2P { get { return null; } }	// 2P同色時（無ければ palDt）
	protected virtual float[] grpRelDt { get { return grpRelStd; } }
	// 頭突きで2コマ目から跳ぶ敵（RefereeObj.SetMvDataEnmInputD）は着地まで最後のコマ
	protected virtual bool headbuttJump_f { get { return false; } }

	// 動作ごとのコマ {ループ先, フレーム数,食らい判定,攻撃判定, …}
	// コマ数はプレイヤーのスプライト配列（Base00Player.SetInitAnimesSpriteNo）と同じ
	protected virtual int[] MvDt(_K.enActMv enActMv) {
		// Entry 0 is the loop target. In ryubi it is 7, the last of koma 0–7, and in tensatu it is
		// 2, the last of koma 0–2.
		switch (enActMv) {
		case _K.enActMv.eam_walk:		return new int[] { 0, 6,BS,A0, 6,BS,A0, 6,BS,A0, 6,BS,A0 };
		case _K.enActMv.eam_jump:		return new int[] { 0, 4,BA,A0 };
		case _K.enActMv.eam_crouch:		return new int[] { 0, 10,BC,A0 };	// 敵は GetCrouchingTime の既定10-2フレームで立つ
		case _K.enActMv.eam_punchA:		return new int[] { 0, 3,BS,A0, 4,BS,AP, 3,BS,A0 };
		case _K.enActMv.eam_punchB:		return new int[] { 0, 3,BS,A0, 4,BS,AP, 4,BS,A0 };
		case _K.enActMv.eam_kick:		return new int[] { 0, 3,BS,A0, 5,BS,AK, 4,BS,A0 };
		case _K.enActMv.eam_ryubi:		return new int[] { 7, 3,BA,A0, 3,BA,AS, 3,BA,AS, 3,BA,AS, 3,BA,AS, 3,BA,AS, 3,BA,AS, 4,BA,A0 };
		case _K.enActMv.eam_bakuma:		return new int[] { 3, 4,BC,A0, 4,BC,A0, 4,BA,AJ, 8,BA,AJ };	// 敵は2・3コマ目で跳ぶ（RefereeObj.SetPalabOrbit）、着地まで最後のコマ
		case _K.enActMv.eam_tensatu:	return new int[] { 2, 3,BC,A0, 5,BA,AJ, 4,BA,A0 };	// 2コマ目から跳ぶ敵は着地まで最後のコマ
		case _K.enActMv.eam_ladder:		return new int[] { 0, 8,BS,A0, 8,BS,A0 };
		case _K.enActMv.eam_jkick:		return new int[] { 0, 4,BA,AJ };
		// headbuttJump_f selects a variant whose last two koma use the airborne body box, keep the
		// headbutt box, and loop on koma 2.
		case _K.enActMv.eam_headbutt:	return headbuttJump_f ? new int[] { 2, 3,BS,A0, 5,BA,AH, 4,BA,AH } : new int[] { 0, 3,BS,A0, 5,BS,AH, 3,BS,A0 };
		case _K.enActMv.eam_elbow:		return new int[] { 0, 10,BS,AE };
		case _K.enActMv.eam_sobut:		return new int[] { 3, 3,BA,A0, 4,BA,AH, 4,BA,AH, 4,BA,A0 };
		case _K.enActMv.eam_spinhead:	return new int[] { 0, 3,BA,AS, 3,BA,AS, 3,BA,AS, 3,BA,AS };
		case _K.enActMv.eam_finA:		return new int[] { 0, 3,BS,A0, 5,BS,AP, 4,BS,A0 };
		case _K.enActMv.eam_finB:		return new int[] { 0, 3,BS,A0, 5,BS,AK, 4,BS,A0 };
		case _K.enActMv.eam_finSp1:		return new int[] { 1, 4,BA,AJ, 6,BA,AJ };
		case _K.enActMv.eam_finSp2:		return new int[] { 0, 3,BS,A0, 3,BS,AP, 3,BS,A0, 3,BS,AK, 6,BS,A0 };
		// 掴み技は掴んだ相手にだけ効く（Base01Enemy の掴まれ処理）ので攻撃判定なし
		case _K.enActMv.eam_grpAtkA:	return new int[] { 0, 4,BS,A0, 6,BS,A0 };
		case _K.enActMv.eam_grpAtkB:	return new int[] { 0, 10,BS,A0 };
		case _K.enActMv.eam_grpUKick:	return new int[] { 0, 4,BS,A0, 8,BS,A0 };
		case _K.enActMv.eam_grpThrow:	return new int[] { 0, 4,BS,A0, 6,BS,A0, 8,BS,A0 };
		// 投げは2コマ目の終わりで離す（Base00Player.SetAttackState）、振るのは鎖・棒
		case _K.enActMv.eam_itmDefV:	return new int[] { 0, 4,BS,A0, 4,BS,A0, 4,BS,AW, 4,BS,A0 };
		case _K.enActMv.eam_itmDefL:	return new int[] { 0, 4,BS,A0, 4,BS,A0, 4,BS,A0, 4,BS,A0 };
		case _K.enActMv.eam_itmDefH:	return new int[] { 0, 4,BS,A0, 4,BS,AW, 4,BS,A0 };
		case _K.enActMv.eam_carryWalk:	return new int[] { 0, 6,BS,A0, 6,BS,A0, 6,BS,A0, 6,BS,A0 };
		default:						return new int[] { 0, 8,BS,A0 };	// 立ち・掴み・運び立ちなど
		}
	}

	protected virtual int[] DmDt(_K.enActDm enActDm) {
		switch (enActDm) {
		case _K.enActDm.ead_dam1_f:
		case _K.enActDm.ead_dam1_b:
		case _K.enActDm.ead_dam2_f:
		case _K.enActDm.ead_dam2_b:
		case _K.enActDm.ead_grpDmA:
		case _K.enActDm.ead_grpDmB:
		case _K.enActDm.ead_grpDmC:
		case _K.enActDm.ead_grpDmD:
		case _K.enActDm.ead_grpDmE:
		case _K.enActDm.ead_grpDmF:		return new int[] { 0, 10,BS,A0 };
		case _K.enActDm.ead_groggy:		return new int[] { 0, 30,BS,A0, 30,BS,A0 };
		case _K.enActDm.ead_fly1_f:
		case _K.enActDm.ead_fly1_b:		return new int[] { 1, 4,BF,A0, 6,BF,A0 };	// 着地まで最後のコマ
		case _K.enActDm.ead_fly2_f:
		case _K.enActDm.ead_fly2_b:		return new int[] { 0, 6,BF,A0 };
		case _K.enActDm.ead_down:		return new int[] { 0, 30,BL,A0 };
		case _K.enActDm.ead_downB:		return new int[] { 0, 40,BL,A0 };
		case _K.enActDm.ead_awake:		return new int[] { 0, 12,BC,A0 };
		// 死亡：点滅して終わる（9,10コマ目は Base00Player.SetNewAnmDmDt が1/10に縮める）
		case _K.enActDm.ead_death:		return new int[] { 0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 6,BL,A0, 20,BL,A0, 20,BL,A0, 6,BL,A0 };
		case _K.enActDm.ead_grpUKick:	return new int[] { 0, 4,BS,A0, 8,BF,A0 };
		case _K.enActDm.ead_grpThrow:	return new int[] { 2, 4,BS,A0, 4,BF,A0, 6,BF,A0 };
		case _K.enActDm.ead_grpFlyA:
		case _K.enActDm.ead_grpFlyB:	return new int[] { 2, 4,BF,A0, 4,BF,A0, 6,BF,A0 };
		default:						return new int[] { 0, 8,BS,A0 };	// 掴まれ・押さえられ など
		}
	}

	// コマ指定から animePr を作る（呼び出し側が書き換えるので毎回新しく作る）
	// 最後に空きのコマを1つ足す：Base00Player.SetAnimeDt はコマ数（スプライト数）で先頭へ戻す前にその行を読む
	static int[,] SetAnimePr(int[] dt, ref int animeLp) {
		// Example: punchA's 10 entries give n = 3 koma and a 4-row table whose last row stays all
		// zero. Each koma takes its frames from entry 1+3i, its body box from entry 2+3i and its
		// attack box from entry 3+3i.
		int n = (dt.Length - 1) / 3;
		int[,] pr = new int[n + 1, ANIME_PR_MAX];
		for (int i = 0; i < n; i++) {
			pr[i, 0] = dt[1 + i * 3];
			pr[i, 1] = LEFT_TO_CENTER;
			// Spec box values index atkRc and bodyRc directly, so they must be one of the named
			// constants.
			int[] at = atkRc[dt[3 + i * 3]];
			int[] bd = bodyRc[dt[2 + i * 3]];
			for (int j = 0; j < 8; j++) {
				pr[i, 3 + j] = at[j];
				pr[i, 11 + j] = bd[j];
			}
		}
		// The loop target is passed back through animeLp, not stored in the table.
		animeLp = dt[0];
		return pr;
	}

	public void NewAnimeMvDt(_K.enActMv enActMv, ref int[,] animePr, ref int animeLp) {
		// Because MvDt is virtual, a subclass override such as the rushing elbow replaces the spec
		// before it is converted.
		animePr = SetAnimePr(MvDt(enActMv), ref animeLp);
	}

	public void NewAnimeDmDt(_K.enActDm enActDm, ref int[,] animePr, ref int animeLp) {
		animePr = SetAnimePr(DmDt(enActDm), ref animeLp);
	}

	// 表は呼ばれる度に作るので、前もって用意するものはない
	public void InitAnimeDtEnemy() {
	}

	// 敵レベルごとの色（無ければ色替えしない）
	public void GetPalDt(_K.enEnmLv enmLv, bool pal2P_f, ref bool togglePalette_f, ref Pal pal0, ref Pal pal1, ref Pal pal2) {
		Pal[,] pal = palDt;
		// The 2P set is used only when it is requested and the subclass provides one; otherwise
		// palDt serves both cases.
		if (pal2P_f && palDt2P != null) {
			pal = palDt2P;
		}
		// Example: enmLv 2 reads row 1. With a two-row table, enmLv 3 (or enmLv 0) returns early
		// and leaves togglePalette_f and the three palettes as the caller passed them.
		int lv = (int)enmLv - 1;
		if (pal == null || lv < 0 || lv >= pal.GetLength(0)) {
			return;
		}
		togglePalette_f = true;
		pal0 = pal[lv, 0];
		pal1 = pal[lv, 1];
		pal2 = pal[lv, 2];
	}

	public void SetGraspedReleasePos(_K.enGraspedRelease graspedMode, ref float addX, ref float addY) {
		// Each mode stores x and then y; mode 3 reads entries 6 and 7, which are 4 and 8 in the
		// standard table.
		addX = grpRelDt[(int)graspedMode * 2];
		addY = grpRelDt[(int)graspedMode * 2 + 1];
	}

	// 持ったアイテムの位置：大物（柱・Xアイテム）は幅64ドット、箱・ドラム・岩(L)以上は頭上に担ぐ
	static int GetItemLeftToCenter(int itemTNo_I) {
		// The +1 shifts the zero-based item index to its enItemName value; SetThrowItemDt does the
		// reverse with −1.
		_K.enItemName item = (_K.enItemName)(itemTNo_I + 1);
		int half = Base02Item.GetItemSize(item) / 2;
		// Example: an item size of 20 gives half 10, so a carried item sits 10 dots out and a
		// hand-held one sits 2 dots out.
		return IsCarryItem(itemTNo_I) ? half : half - 8;	// 手持ちは体の8ドット前
	}
	static bool IsCarryItem(int itemTNo_I) {
		_K.enItemName item = (_K.enItemName)(itemTNo_I + 1);
		// This relies on enItemName order: every value from ein_L_Box through ein_X_Tire counts as
		// carried.
		return item >= _K.enItemName.ein_L_Box && item <= _K.enItemName.ein_X_Tire;
	}
	protected static int GetItemHoldY(int itemTNo_I) {
		return IsCarryItem(itemTNo_I) ? 32 : 14;
	}

	// 投げ・振りかぶり中（itmDefV/H/L）のアイテム位置
	public void GetItemPossAtDt(int itemTNo_I, int komaNo, ref int spNo, ref float addX, ref float addY, ref int rev, ref int fr,
		ref int rectX, ref int rectY, ref int rectWidth, ref int rectHeight, ref int rectDepth) {
		spNo = 0;
		addX = GetItemLeftToCenter(itemTNo_I);
		addY = GetItemHoldY(itemTNo_I);
		rev = 0;
		fr = 0;
	}

	// そのほかの動作・ダメージ中のアイテム位置（enItemEquippingActMv / enItemEquippingActDm）
	public void GetItemPossMvDmDt(int possMode, int itemTNo_I, int komaNo, ref int spNo, ref float addX, ref float addY, ref int rev) {
		spNo = 0;
		addX = GetItemLeftToCenter(itemTNo_I);
		addY = GetItemHoldY(itemTNo_I);
		rev = 0;
		// Crouching lowers the held item by 8 dots; every other mode except the ladder keeps the
		// plain hold position.
		if (possMode == (int)_K.enItemEquippingActMv.ieaM_crouch) {
			addY -= 8;
		} else if (possMode == (int)_K.enItemEquippingActMv.ieaM_ladder) {
			rev = 4;	// はしごでは隠す
		}
	}

	// 手放す・投げる時の高さはこのキャラの持つ高さ
	public void SetThrowItemDt(_K.enItemName itemName, ref int throwInitY, ref int boundTs, ref float spdX, ref float spdY, ref float grvY) {
		// The −1 converts the enum back to the zero-based index that GetItemHoldY expects.
		throwInitY = GetItemHoldY((int)itemName - 1);
	}
}
