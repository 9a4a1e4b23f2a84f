/*
 * Checks the frame and palette tables that the AnimeDt_Base subclasses fill in through ref
 * arguments. Each test puts a fresh script on a new GameObject, asks it for a table, and walks or
 * inspects the rows and columns that the game's readers index. The assertions cover the sizes,
 * ranges and positions of those tables, not the sprites drawn from them.
 */
using System;
using System.Linq;
using Konst;
using UnityEngine;
using Xunit;
using Pal = SpriteColorFX.SpriteColorRampPalettes;

public class AnimeDtTests
{
	/// <summary>
	/// No scene is being built here, so the stub engine wakes the new script as soon as it is
	/// added. Its Awake therefore runs before the test calls into it.
	/// </summary>
	static T Make<T>() where T : AnimeDt_Base { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	[Fact]
	public void PunchReachesAnAttackRectInFrontAndEnds()
	{
		int[,] pr = null;
		int lp = 0, max = 0;
		Make<AnimeDt_Player>().NewAnimeMvDt(_K.enActMv.eam_punchA, ref pr, ref lp, ref max);
		// Base00Player.SetAnimeDt の送り方：フレーム数に達したら次のコマ、animMax で終わり
		int idx = 0, fr = 0, frames = 0;
		bool hit_f = false;
		// The 60-frame cap keeps the loop finite if a row's frame count is 0. The assertion below
		// fails in that case, because idx never reaches max.
		while (idx < max && frames < 60) {
			if (pr[idx, 5] > 0) {
				hit_f = true;
				Assert.True(pr[idx, 3] >= 0 && pr[idx, 3] + pr[idx, 5] > pr[idx, 11] + pr[idx, 13]);	// 体より前
				Assert.InRange(pr[idx, 4], pr[idx, 12], pr[idx, 12] + pr[idx, 14]);
			}
			frames++;
			// Column 0 is how many frames a row lasts. For example, a row with 3 there is seen on
			// three passes before idx moves on.
			if (++fr >= pr[idx, 0]) { idx++; fr = 0; }
		}
		Assert.True(hit_f);
		Assert.True(idx >= max);
		Assert.Equal(0, pr[0, 5]);	// 出だしは当たらない
	}

	[Fact]
	public void EveryTableHasTheColumnsTheReadersIndex()
	{
		Type[] types = typeof(AnimeDt_Base).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(AnimeDt_Base))).ToArray();
		// The exact count of subclasses is pinned, so adding or removing one fails here until this
		// number changes.
		Assert.Equal(31, types.Length);
		foreach (Type t in types) {
			AnimeDt_Base an = (AnimeDt_Base)new GameObject(t.Name).AddComponent(t);
			int[,] pr = null;
			// lp starts at -1, so the range check passes only if each call writes a valid row
			// index.
			int lp = -1;
			Action check = () => {
				Assert.Equal(19, pr.GetLength(1));	// Base00Player.5 が 0-18 列を読む
				Assert.InRange(lp, 0, pr.GetLength(0) - 1);
				for (int i = 0; i < pr.GetLength(0) - 1; i++) {	// 最後は空きのコマ
					Assert.True(pr[i, 0] > 0 && pr[i, 13] > 0 && pr[i, 14] > 0, t.Name);	// コマ時間と食らい判定
				}
			};
			// Casts every int below the MAX member, which assumes the enum values run from 0
			// without gaps.
			for (int i = 0; i < (int)_K.enActMv.eam_MAX; i++) {
				an.NewAnimeMvDt((_K.enActMv)i, ref pr, ref lp);
				check();
			}
			for (int i = 0; i < (int)_K.enActDm.ead_MAX; i++) {
				an.NewAnimeDmDt((_K.enActDm)i, ref pr, ref lp);
				check();
			}
			an.NewAnimeDmDt(_K.enActDm.ead_death, ref pr, ref lp);
			// 敵キャラのプレイヤーは死亡の9,10コマ目を縮め（Base00Player.10）、プレイヤーは dead[] 10コマ
			Assert.True(t == typeof(AnimeDt_Player) ? pr.GetLength(0) == 11 : pr.GetLength(0) > 11, t.Name);
			int fr9 = pr[9, 0];
			// Changes the returned table in place. The next call must hand back a fresh table with
			// row 9's original frame count.
			pr[9, 0] /= 10;
			an.NewAnimeDmDt(_K.enActDm.ead_death, ref pr, ref lp);
			Assert.Equal(fr9, pr[9, 0]);	// 書き換えは次に残らない
			an.NewAnimeMvDt(_K.enActMv.eam_ryubi, ref pr, ref lp);
			Assert.True(pr.GetLength(0) >= 8);	// Base01Enemy が7コマ目を見る
		}
		// 突進は4コマ目で先頭に戻り、追加入力で先のコマへ飛ぶ（RefereeObj.SetAttackStateEnm: アボ 6,7コマ目、Ex05 10コマ目）
		int[,] dash = null;
		int dlp = 0;
		Make<AnimeDt_Enemy05Abo>().NewAnimeMvDt(_K.enActMv.eam_elbow, ref dash, ref dlp);
		Assert.Equal(8, dash.GetLength(0));
		Make<AnimeDt_Enemy23Ex05>().NewAnimeMvDt(_K.enActMv.eam_headbutt, ref dash, ref dlp);
		Assert.Equal(11, dash.GetLength(0));
	}

	[Fact]
	public void PalettesReleaseAndHoldHeightDifferByCharacter()
	{
		bool tgl_f = false;
		// Starting every palette at WhiteAll makes the equality check show that GetPalDt wrote all
		// three values.
		Pal p0 = Pal.WhiteAll, p1 = Pal.WhiteAll, p2 = Pal.WhiteAll;
		AnimeDt_Enemy01Wil wil = Make<AnimeDt_Enemy01Wil>();
		wil.GetPalDt(_K.enEnmLv.eel_Lv02, true, ref tgl_f, ref p0, ref p1, ref p2);
		Assert.True(tgl_f);
		Assert.Equal(new[] { Pal._01WilB1, Pal._01Wilb2, Pal._01Wilb3 }, new[] { p0, p1, p2 });
		tgl_f = false;
		Make<AnimeDt_Enemy11Jak>().GetPalDt(_K.enEnmLv.eel_Lv02, false, ref tgl_f, ref p0, ref p1, ref p2);
		Make<AnimeDt_Enemy26Ex08>().GetPalDt(_K.enEnmLv.eel_Lv01, false, ref tgl_f, ref p0, ref p1, ref p2);
		// tgl_f is not reset between the two calls, so neither call may set it.
		Assert.False(tgl_f);	// 色違いのないレベル・キャラはそのまま

		float wx = 0f, wy = 0f, bx = 0f, by = 0f;
		wil.SetGraspedReleasePos(_K.enGraspedRelease.egr_cnlF, ref wx, ref wy);
		Make<AnimeDt_Enemy07Brn>().SetGraspedReleasePos(_K.enGraspedRelease.egr_cnlF, ref bx, ref by);
		Assert.True(bx > wx && wx > 16f);	// 掴んだ側の中心より前

		int knifeY = 0, boxY = 0, dmy = 0;
		float f = 0f;
		wil.SetThrowItemDt(_K.enItemName.ein_S_Knife, ref knifeY, ref dmy, ref f, ref f, ref f);
		wil.SetThrowItemDt(_K.enItemName.ein_L_Box, ref boxY, ref dmy, ref f, ref f, ref f);
		Assert.True(boxY > knifeY && knifeY > 0);	// 担ぐ物は頭上から
	}
}
