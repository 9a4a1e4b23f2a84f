/*
 * Looks up per-enemy-type data and sprites by mapping an enemy type value to one of the bse enemy
 * fields. Crouch time is read through a switch with fallbacks. Sprite lookups go through an array
 * that SetBsEnemyByType builds and that is indexed by the type's integer value, and the call is
 * then handed to that enemy object. A shorter SetAttackStateEnm overload fills the longer
 * overload's extra arguments with fixed values. GetAnimeRect turns one row of an animation pattern
 * table into a world-space rectangle, mirrored for left-facing sprites.
 */
using UnityEngine;

// 20181227 キャラクター制御マスター
public partial class RefereeObj : MonoBehaviour
{

    /// <summary>
    /// しゃがみ待ち時間の取得
    /// </summary>
    /// <param name="_enemyType">敵の種類</param>
    /// <returns>時間</returns>
    private int GetCrouchingTime(Konst._K.enEnemyTypeNo _enemyType)
    {
        // Starting value, kept as the result when the matching field is null.
        int ret_t = 10;

        // Each case reads crouchTime from the field matching the type, but only when that field is
        // set. A null field leaves the starting 10 in place.
        switch (_enemyType)
        {
            case Konst._K.enEnemyTypeNo.eet_Wil:
                if (bse01Wil != null)
                {
                    ret_t = bse01Wil.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Row:
                if (bse02Row != null)
                {
                    ret_t = bse02Row.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Lin:
                if (bse03Ldn != null)
                {
                    ret_t = bse03Ldn.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_LinM:
                if (bse04Ldm != null)
                {
                    ret_t = bse04Ldm.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Abo:
                if (bse05Abo != null)
                {
                    ret_t = bse05Abo.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Jef:
                if (bse06Jff != null)
                {
                    ret_t = bse06Jff.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Bru:
                if (bse07Brn != null)
                {
                    ret_t = bse07Brn.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Chi:
                if (bse08Chn != null)
                {
                    ret_t = bse08Chn.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Mas:
                if (bse09Msn != null)
                {
                    ret_t = bse09Msn.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Cod:
                if (bse10Cdy != null)
                {
                    ret_t = bse10Cdy.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Jak:
                if (bse11Jak != null)
                {
                    ret_t = bse11Jak.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Cas:
                if (bse12Csy != null)
                {
                    ret_t = bse12Csy.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Sha:
                if (bse13Snn != null)
                {
                    ret_t = bse13Snn.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ash:
                if (bse14Asd != null)
                {
                    ret_t = bse14Asd.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Yam:
                if (bse15Ymz != null)
                {
                    ret_t = bse15Ymz.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Soe:
                if (bse16Sen != null)
                {
                    ret_t = bse16Sen.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ayu:
                if (bse17Aym != null)
                {
                    ret_t = bse17Aym.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Kod:
                if (bse18Kdn != null)
                {
                    ret_t = bse18Kdn.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex01:
                if (bse19Ex01 != null)
                {
                    ret_t = bse19Ex01.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex02:
                if (bse20Ex02 != null)
                {
                    ret_t = bse20Ex02.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex03:
                if (bse21Ex03 != null)
                {
                    ret_t = bse21Ex03.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex04:
                if (bse22Ex04 != null)
                {
                    ret_t = bse22Ex04.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex05:
                if (bse23Ex05 != null)
                {
                    ret_t = bse23Ex05.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex06:
                if (bse24Ex06 != null)
                {
                    ret_t = bse24Ex06.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex07:
                if (bse25Ex07 != null)
                {
                    ret_t = bse25Ex07.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex08:
                if (bse26Ex08 != null)
                {
                    ret_t = bse26Ex08.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex09:
                if (bse27Ex09 != null)
                {
                    ret_t = bse27Ex09.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex10:
                if (bse28Ex10 != null)
                {
                    ret_t = bse28Ex10.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex11:
                if (bse29Ex11 != null)
                {
                    ret_t = bse29Ex11.crouchTime;
                }
                break;
            case Konst._K.enEnemyTypeNo.eet_Ex12:
                if (bse30Ex12 != null)
                {
                    ret_t = bse30Ex12.crouchTime;
                }
                break;
            default:
                // Any type without its own case reads bse01Wil's value.
                ret_t = bse01Wil.crouchTime;
                break;
        }

        // A stored crouchTime of 0 is treated as unset and also becomes 10. For example,
        // crouchTime 0 yields 10 and 25 yields 25. Negative values are returned unchanged.
        if (ret_t == 0)
        {
            ret_t = 10;
        }

        return ret_t;
    }



    /// <summary>
    /// 敵の攻撃状態設定
    /// </summary>
    /// <param name="stateActMv">状態行動　移動</param>
    /// <param name="stateActDm">状態行動　ダメージ</param>
    /// <param name="animeFr_c">アニメフレームカウント</param>
    /// <param name="itemThrowWait_f">アイテム投げ完了待ちフラグ</param>
    /// <param name="graspApproach_f">掴み状態中の接近フラグ</param>
    /// <param name="enemyGroggy_f">敵グロッキーフラグ</param>
    /// <param name="charDebug_f">キャラクターデバックフラグ</param>
    /// <param name="charDebugType">キャラクターデバック種類</param>
    /// <param name="animIndex">アニメインデックス</param>
    /// <param name="personNo">個人番号</param>
    /// <param name="animePr">アニメパターン</param>
    /// <param name="input">入力値</param>
    /// <param name="dirX">カメラ方向ベクトルＸ</param>
    /// <param name="dirZ">カメラ方向ベクトルＺ</param>
    /// <param name="posNowX">現在の位置Ｘ</param>
    /// <param name="posRealY">実座標Ｙ</param>
    /// <param name="posNowZ">現在の位置Ｚ</param>
    /// <param name="scaleX">スケールＸ</param>
    public void SetAttackStateEnm(ref Konst._K.enActMv stateActMv, Konst._K.enActDm stateActDm, ref int animeFr_c, ref bool itemThrowWait_f, bool graspApproach_f, bool enemyGroggy_f, bool charDebug_f, Konst._K.enEnemyTypeNo charDebugType,
        ref int animIndex, int personNo, int[,] animePr, int input, float dirX, float dirZ, float posNowX, float posRealY, float posNowZ, float scaleX)
    {
        // Receives the value that the full overload writes through its last by-ref parameter. That
        // value is dropped when this method returns, so callers of this overload never see it.
        bool tmp_f = false;

        // Passes false, false and 0f for the three extra parameters and forwards the rest as
        // given. The ref arguments go through by reference, so changes to the move state, frame
        // count, throw-wait flag and anime index reach this method's caller.
        SetAttackStateEnm(ref stateActMv, stateActDm, ref animeFr_c, ref itemThrowWait_f, graspApproach_f, enemyGroggy_f, charDebug_f, charDebugType,
            ref animIndex, personNo, animePr, input, dirX, dirZ, posNowX, posRealY, posNowZ, scaleX, false, false, 0f, ref tmp_f);
    }

    /// <summary>
    /// 敵の種類からその敵オブジェクトを取得
    /// </summary>
    private Base01Enemy GetBsEnemy(Konst._K.enEnemyTypeNo _enemyType)
    {
        // Indexes by the enum's integer value. It therefore needs SetBsEnemyByType to have run,
        // and it relies on the array order matching the enum order.
        return bseByType[(int)_enemyType];
    }
    private Base01Enemy[] bseByType;    //敵の種類順（InitCharacterAnmieObjectで作る）
    /// <summary>
    /// The array copies the references that the bse fields hold at the moment of the call, so this
    /// must run after those fields are assigned. A field reassigned later is not seen through
    /// GetBsEnemy until this runs again.
    /// </summary>
    private void SetBsEnemyByType()
    {
        // Entries are positional: slot 0 holds null and slots 1 to 30 hold bse01Wil through
        // bse30Ex12. Inserting or reordering an entry shifts the lookup for every later type.
        bseByType = new Base01Enemy[] {
            null, bse01Wil, bse02Row, bse03Ldn, bse04Ldm, bse05Abo, bse06Jff, bse07Brn, bse08Chn, bse09Msn, bse10Cdy,
            bse11Jak, bse12Csy, bse13Snn, bse14Asd, bse15Ymz, bse16Sen, bse17Aym, bse18Kdn, bse19Ex01, bse20Ex02,
            bse21Ex03, bse22Ex04, bse23Ex05, bse24Ex06, bse25Ex07, bse26Ex08, bse27Ex09, bse28Ex10, bse29Ex11, bse30Ex12 };
    }

    /// <summary>
    /// 敵キャラの行動スプライトとコマ数を取得（敵の絵を使うプレイヤー、アイテム投げ）
    /// </summary>
    public Sprite SetSpriteEnemys(Konst._K.enEnemyTypeNo _enemyType, Konst._K.enActMv stateActMv, int animIndex, ref int animMax)
    {
        // Hands the move state and frame index to the type's enemy object. The sprite comes from
        // its SetSpriteEnemysMv, and animMax is passed by reference so that method can write the
        // frame count straight back to the caller.
        return GetBsEnemy(_enemyType).SetSpriteEnemysMv(stateActMv, animIndex, ref animMax);
    }

    /// <summary>
    /// 敵キャラのダメージスプライトとコマ数を取得
    /// </summary>
    public Sprite SetSpriteDmEnemys(Konst._K.enEnemyTypeNo _enemyType, Konst._K.enActDm stateActDm, int animIndex, ref int animMax)
    {
        // Same lookup as SetSpriteEnemys, but for damage states through SetSpriteEnemysDm.
        return GetBsEnemy(_enemyType).SetSpriteEnemysDm(stateActDm, animIndex, ref animMax);
    }

    /// <summary>
    /// アニメパターンの矩形（colから x,y,幅,高さ）をワールド座標で取得（左向きは左右反転）
    /// </summary>
    public Rect GetAnimeRect(int[,] animePr, int animIndex, int col, float posX, float posYZ, float flip)
    {
        // Columns col to col+3 of the row hold the x offset, y offset, width and height in table
        // units, and each is scaled by 5 into world units.
        float width = animePr[animIndex, col + 2] * 5f;
        float x = animePr[animIndex, col] * 5f + posX;
        // When facing left, the rectangle is mirrored about posX. For example, with offset 2,
        // width 4 and posX 100, the right-facing rect starts at 2*5+100 = 110 and spans 110 to
        // 130. The flipped one starts at 100-(20+10) = 70 and spans 70 to 90.
        if (flip < 0f) {
            x = posX - (width + animePr[animIndex, col] * 5f);
        }
        // The vertical part is never mirrored: the y offset times 5 is added to posYZ, and the
        // height comes from column col+3.
        return new Rect(x, animePr[animIndex, col + 1] * 5f + posYZ, width, animePr[animIndex, col + 3] * 5f);
    }
}
