/*
 * Routes per-enemy work to the animation-data component that matches enemyTypeNo. Each routed call
 * looks up its AnimeDt_Enemy component on the same GameObject with GetComponent and forwards to
 * it; an enemy type with no case does nothing. Three things are routed this way: offsets for
 * leaving a grasped state, setup of animation data, and lookup of colour palettes. SetColorPalDt
 * also works out a 2P palette flag and a survival-mode level override. It then either writes three
 * palettes into the SpriteColorRampMask or sets the mask's strength to zero so no colour change
 * shows. The file also declares small nested data holders and a debug check that compares a stored
 * grasp X with the current display X.
 */
using UnityEngine;
using SpriteColorFX;

public partial class Base01Enemy : MonoBehaviour {

    /*****************************************************************
	 * Inspector上から設定する Begin
	*****************************************************************/

    /*****************************************************************
	 * Inspector上から設定する End
	*****************************************************************/

    //  デバッグ

    //  パレット判定用

    //  アニメをキャンセルし、グラブ状態から離れる座標づらし
    private void SetGraspedReleasePos(Konst._K.enGraspedRelease graspedMode, ref float addX, ref float addY) {

        // The matching component writes the release offsets through the ref parameters, so the
        // caller's addX and addY change directly. No other value is returned. The component has to
        // be attached to this GameObject. If it is missing, GetComponent finds nothing and the
        // forwarded call fails. This switch has no eet_Abo case, unlike the other two switches
        // below.
        switch (enemyTypeNo) {
            case Konst._K.enEnemyTypeNo.eet_Wil: GetComponent<AnimeDt_Enemy01Wil>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Row: GetComponent<AnimeDt_Enemy02Row>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Lin: GetComponent<AnimeDt_Enemy03Ldn>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_LinM: GetComponent<AnimeDt_Enemy04Ldm>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Jef: GetComponent<AnimeDt_Enemy06Jff>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Bru: GetComponent<AnimeDt_Enemy07Brn>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Chi: GetComponent<AnimeDt_Enemy08Chn>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Mas: GetComponent<AnimeDt_Enemy09Msn>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Cod: GetComponent<AnimeDt_Enemy10Cdy>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Jak: GetComponent<AnimeDt_Enemy11Jak>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Cas: GetComponent<AnimeDt_Enemy12Csy>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Sha: GetComponent<AnimeDt_Enemy13Snn>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ash: GetComponent<AnimeDt_Enemy14Asd>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Yam: GetComponent<AnimeDt_Enemy15Ymz>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Soe: GetComponent<AnimeDt_Enemy16Sen>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ayu: GetComponent<AnimeDt_Enemy17Aym>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Kod: GetComponent<AnimeDt_Enemy18Kdn>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex01: GetComponent<AnimeDt_Enemy19Ex01>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex02: GetComponent<AnimeDt_Enemy20Ex02>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex03: GetComponent<AnimeDt_Enemy21Ex03>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex04: GetComponent<AnimeDt_Enemy22Ex04>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex05: GetComponent<AnimeDt_Enemy23Ex05>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex06: GetComponent<AnimeDt_Enemy24Ex06>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex07: GetComponent<AnimeDt_Enemy25Ex07>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex08: GetComponent<AnimeDt_Enemy26Ex08>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex09: GetComponent<AnimeDt_Enemy27Ex09>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex10: GetComponent<AnimeDt_Enemy28Ex10>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex11: GetComponent<AnimeDt_Enemy29Ex11>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;
            case Konst._K.enEnemyTypeNo.eet_Ex12: GetComponent<AnimeDt_Enemy30Ex12>().SetGraspedReleasePos(graspedMode, ref addX, ref addY); break;

            // Types with no case here, eet_Abo among them, leave addX and addY exactly as the
            // caller passed them. So the caller's starting values act as the fallback offset.
            default:
                break;
        }
    }      

    //	enemyのアニメデータの初期化
    private void InitAnimeDtEnm() {
        // This switch does list eet_Abo, so every type handled by the palette lookup also gets its
        // animation data set up here. Each case looks up its component anew on every call, and
        // nothing is cached between calls.
        switch (enemyTypeNo) {
            case Konst._K.enEnemyTypeNo.eet_Wil: GetComponent<AnimeDt_Enemy01Wil>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Row: GetComponent<AnimeDt_Enemy02Row>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Abo: GetComponent<AnimeDt_Enemy05Abo>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Lin: GetComponent<AnimeDt_Enemy03Ldn>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_LinM: GetComponent<AnimeDt_Enemy04Ldm>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Jef: GetComponent<AnimeDt_Enemy06Jff>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Bru: GetComponent<AnimeDt_Enemy07Brn>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Chi: GetComponent<AnimeDt_Enemy08Chn>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Mas: GetComponent<AnimeDt_Enemy09Msn>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Cod: GetComponent<AnimeDt_Enemy10Cdy>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Jak: GetComponent<AnimeDt_Enemy11Jak>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Cas: GetComponent<AnimeDt_Enemy12Csy>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Sha: GetComponent<AnimeDt_Enemy13Snn>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ash: GetComponent<AnimeDt_Enemy14Asd>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Yam: GetComponent<AnimeDt_Enemy15Ymz>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Soe: GetComponent<AnimeDt_Enemy16Sen>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ayu: GetComponent<AnimeDt_Enemy17Aym>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Kod: GetComponent<AnimeDt_Enemy18Kdn>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex01: GetComponent<AnimeDt_Enemy19Ex01>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex02: GetComponent<AnimeDt_Enemy20Ex02>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex03: GetComponent<AnimeDt_Enemy21Ex03>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex04: GetComponent<AnimeDt_Enemy22Ex04>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex05: GetComponent<AnimeDt_Enemy23Ex05>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex06: GetComponent<AnimeDt_Enemy24Ex06>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex07: GetComponent<AnimeDt_Enemy25Ex07>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex08: GetComponent<AnimeDt_Enemy26Ex08>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex09: GetComponent<AnimeDt_Enemy27Ex09>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex10: GetComponent<AnimeDt_Enemy28Ex10>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex11: GetComponent<AnimeDt_Enemy29Ex11>().InitAnimeDtEnemy(); break;
            case Konst._K.enEnemyTypeNo.eet_Ex12: GetComponent<AnimeDt_Enemy30Ex12>().InitAnimeDtEnemy(); break;
            // A type with no case gets no animation-data setup, and no error is raised.
            default:
                break;
        }
    }

    //	キャラ毎のカラーパレットのデータ取得
    private void SetColorPalDt() {

        //	パレット変更判定
        bool togglePalette_f = false;
        // The 2P palette is requested only when both kDt.same2PColor_f and enmCharDebugFor2P_f are
        // true. If either flag is false, the normal palette is requested.
        bool pal_of_2P_f = false;
        if ((kDt.same2PColor_f) && (enmCharDebugFor2P_f)) {
            pal_of_2P_f = true;
        }

        //	エネミーサバイバルの場合は、初期化データをレベルに置き換え、その後の処理を流用出来るようにする。
        if ((stgNo == Konst._K.enStageSeq.ess_Survival) && (refObj.personRefDt[personNo].personTypeNo == Konst._K.enPersonTypeNo.ept_Enm) && ((int)svInitDt.useEnemyLv[(int)enemyTypeNo - 1] >= 1) && ((int)svInitDt.useEnemyLv[(int)enemyTypeNo - 1] <= 3)) {
            // The override applies only when all of these hold: the stage is survival, this
            // person's type is ept_Enm, and the useEnemyLv entry for this enemy is between 1 and
            // 3. The entry is read at index enemyTypeNo minus one, so a type whose value is 3
            // reads useEnemyLv[2]. An entry of 1, 2 or 3 all map to Lv01. This overwrites the
            // enmLv field itself, so any later code that reads enmLv also sees Lv01, not the
            // earlier level.
            enmLv = Konst._K.enEnmLv.eel_Lv01;
        }

        // Each of the three slots is filled through a ref parameter by GetPalDt. Slot i is later
        // copied to palettes[i] of the mask. A slot that GetPalDt does not assign stays null.
        SpriteColorRampPalettes[] pal = new SpriteColorRampPalettes[3];

        // An enmLv of 0 skips the lookup entirely. togglePalette_f then stays false, and the mask
        // strength is set to zero below.
        if ((int)enmLv != 0) {
            // Each GetPalDt receives the level and the 2P flag. It decides through togglePalette_f
            // whether a palette change applies and fills the three slots. Only the component
            // matching enemyTypeNo is queried.
            switch (enemyTypeNo) {
                case Konst._K.enEnemyTypeNo.eet_Wil: GetComponent<AnimeDt_Enemy01Wil>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Row: GetComponent<AnimeDt_Enemy02Row>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Lin: GetComponent<AnimeDt_Enemy03Ldn>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_LinM: GetComponent<AnimeDt_Enemy04Ldm>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Abo: GetComponent<AnimeDt_Enemy05Abo>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Jef: GetComponent<AnimeDt_Enemy06Jff>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Bru: GetComponent<AnimeDt_Enemy07Brn>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Chi: GetComponent<AnimeDt_Enemy08Chn>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Mas: GetComponent<AnimeDt_Enemy09Msn>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Cod: GetComponent<AnimeDt_Enemy10Cdy>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Jak: GetComponent<AnimeDt_Enemy11Jak>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Cas: GetComponent<AnimeDt_Enemy12Csy>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Sha: GetComponent<AnimeDt_Enemy13Snn>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ash: GetComponent<AnimeDt_Enemy14Asd>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Yam: GetComponent<AnimeDt_Enemy15Ymz>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Soe: GetComponent<AnimeDt_Enemy16Sen>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ayu: GetComponent<AnimeDt_Enemy17Aym>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Kod: GetComponent<AnimeDt_Enemy18Kdn>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex01: GetComponent<AnimeDt_Enemy19Ex01>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex02: GetComponent<AnimeDt_Enemy20Ex02>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex03: GetComponent<AnimeDt_Enemy21Ex03>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex04: GetComponent<AnimeDt_Enemy22Ex04>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex05: GetComponent<AnimeDt_Enemy23Ex05>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex06: GetComponent<AnimeDt_Enemy24Ex06>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex07: GetComponent<AnimeDt_Enemy25Ex07>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex08: GetComponent<AnimeDt_Enemy26Ex08>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex09: GetComponent<AnimeDt_Enemy27Ex09>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex10: GetComponent<AnimeDt_Enemy28Ex10>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex11: GetComponent<AnimeDt_Enemy29Ex11>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                case Konst._K.enEnemyTypeNo.eet_Ex12: GetComponent<AnimeDt_Enemy30Ex12>().GetPalDt(enmLv, pal_of_2P_f, ref togglePalette_f, ref pal[0], ref pal[1], ref pal[2]); break;
                // For an unlisted type, togglePalette_f stays false and the three slots stay null.
                // The mask is therefore switched off rather than given empty palettes.
                default: break;
            }
        }

        // Only a true flag from GetPalDt copies the palettes. The strength value is not touched on
        // this path, so it keeps whatever value it already had. Once an earlier call has zeroed
        // it, a later successful lookup does not by itself make the palettes visible again.
        if (togglePalette_f) {
            // All three writes go to the same SpriteColorRampMask component on this GameObject.
            // Its palettes array must have at least three elements, since indices 0 to 2 are
            // written.
            GetComponent<SpriteColorRampMask>().palettes[0] = pal[0];
            GetComponent<SpriteColorRampMask>().palettes[1] = pal[1];
            GetComponent<SpriteColorRampMask>().palettes[2] = pal[2];

        } else {
            //	色変更を適用させないようにする。
            GetComponent<SpriteColorRampMask>().strength = 0.0f;
        }
    }

    /// <summary>
    /// A plain holder with a height and three flags. A new instance starts with height 0 and every
    /// flag false until the fields are set.
    /// </summary>
    private class mapChipProp {
		public int height;
		public bool beam_f;
		public bool edge_f;
		public bool ladder_f;
	}

	//	反転状態のデータを一時的に保存
	private class SerialReverseDt {
		/// <summary>
		/// The held values are a target ID, a target priority and a float direction. Nothing in
		/// this class ties them together, so whatever code fills an instance decides which values
		/// belong together.
		/// </summary>
		public int tgID;
		public Konst._K.enTargetPriority tgPrior;
		public float dir;
	}

    //	デバッグ
    private bool DebugStop() {
        // The result is true only when all three conditions hold: pastGraspedX differs from
        // posDisp.x, pastGraspedX is not zero, and stateEnmActDm is not ead_grasp. For example,
        // with pastGraspedX 12, posDisp.x 15 and a non-grasp state, the result is true. A
        // pastGraspedX of exactly 0 always gives false. Being in the grasp state also always gives
        // false. The float comparison is exact, so even a tiny drift in posDisp.x counts as a
        // difference.
        bool debugStop_f = false;
        if ((pastGraspedX != posDisp.x) && (pastGraspedX != 0.0f) && (stateEnmActDm != Konst._K.enActDm.ead_grasp)) {
            debugStop_f = true;
        }

        return debugStop_f;
    }



    //  汎用データ
    enum enActPr {
		/// <summary>
		/// With implicit numbering, eap_frm is 0 and eap_cnt is 1. ead_MAX is 2, which equals the
		/// number of entries listed before it.
		/// </summary>
		eap_frm,
		eap_cnt,

		ead_MAX
	}

	/// <summary>
	/// The Serializable attribute lets Unity serialize fields of this class type, so they can
	/// appear in the Inspector and be saved with the object.
	/// </summary>
	[System.Serializable()]
	public class pos {
		/// <summary>
		/// These are three separate floats, not a Vector3. Copying them needs each field assigned,
		/// and assigning the object itself shares the same instance.
		/// </summary>
		public float x;
		public float y;
		public float z;
	}
}
