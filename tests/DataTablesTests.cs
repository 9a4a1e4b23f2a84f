using System.Linq;
using System.Reflection;
using Konst;
using UnityEngine;
using Xunit;

/// <summary>
/// These checks read the tables the game loads from Resources, so changing a table asset can fail
/// them without any code change.
/// </summary>
public class DataTablesTests
{
	[Fact]
	public void EveryAttackTheRefereeLooksUpHasPowerAndPoints()
	{
		var pt = Resources.Load<PlayerAtkPoints>("PlayerAtkPoints");
		// GetAttackPower: atkNo 0 (punchA) .. 21 (itmDefL)
		Assert.Equal(22, pt.playerAtkPowerBilly.Length);
		Assert.Equal(22, pt.playerAtkPowerJimmy.Length);
		// Each attack's power must fall between 6 and 40, for both Billy and Jimmy.
		Assert.All(pt.playerAtkPowerBilly.Concat(pt.playerAtkPowerJimmy), p => Assert.InRange(p, 6, 40));
		// SetPersonPointsFromAtk: rows by enAtkToScore, items by enItemName
		Assert.Equal((int)_K.enAtkToScore.eas_MAX, pt.playerAtkPoints.Length);
		Assert.Equal((int)_K.enItemName.ein_MAX, pt.playerAtkPointsItems.Length);
		Assert.All(pt.playerAtkPoints.Concat(pt.playerAtkPointsItems), p => Assert.True(p > 0));
		// a ~60 HP enemy falls to a handful of punches and kicks
		Assert.InRange(60 / pt.playerAtkPowerBilly[0], 4, 10);
	}

	[Fact]
	public void EnemyAndThrownDamageTakeAPlayerDownInSeveralHits()
	{
		var ea = Resources.Load<enemyAtkDt>("enemyAtkDt");
		for (int t = 0; t < 30; t++)
			for (int a = 0; a < (int)_K.enEnmAtkPow.eap_MAX; a++)
			{
				// Column 0 is the damage and column 1 the damage type. At level 15, full stamina
				// divided by one hit must give 7 to 16 hits.
				Assert.InRange(_K.ST_MAX / ea.enmAtkDt[t, (int)_K.enEnmLv.eel_Lv15, a, 0], 7f, 16f);
				Assert.True(ea.enmPlayableAtkDt[t, 0, a, 0] > 0);
				// The check stops at MAX - 1 because MAX is the count of damage types, not a valid
				// type.
				Assert.InRange((int)ea.enmAtkDt[t, 0, a, 1], 0, (int)_K.enEnmAtkDmType.eef_MAX - 1);
			}
		// a jab makes the player flinch, a kick knocks him down
		Assert.Equal(_K.enEnmAtkDmType.eef_Kubifuri, (_K.enEnmAtkDmType)ea.enmAtkDt[0, 0, 0, 1]);
		Assert.Equal(_K.enEnmAtkDmType.eef_huttobi_Normal, (_K.enEnmAtkDmType)ea.enmAtkDt[0, 0, 2, 1]);
		Assert.Equal(100, ea.bossAtkMag[0]);
		// enemy jumps rise and fall (GetJpDt indexes by the type itself)
		Assert.True(ea.enemyJumpConst[30, 5, 0, 0] >= 5f && ea.enemyJumpConst[30, 5, 0, 1] > 0f);

		var th = Resources.Load<ThrowPosDt>("ThrowPosDt");
		// Both loops start at 1, so type 0 and item 0 are left out. The type loop stops before the
		// player type.
		for (int t = 1; t < (int)_K.enEnemyTypeNo.eet_ply; t++)
			for (int i = 1; i < (int)_K.enItemName.ein_MAX; i++)
				Assert.True(th.itemAtk[t, i, (int)_K.enItemAtkDt.eat_throw] > 0);
		// the grasped person stays within reach of the one holding him
		for (int r = 0; r < (int)_K.enGraspedRelease.egr_MAX; r++)
		{
			float w = 0f, h = 0f;
			th.GetGraspedPos(_K.enEnemyTypeNo.eet_Wil, (_K.enGraspedRelease)r, ref w, ref h);
			Assert.InRange(w, -32f, 32f);
			Assert.InRange(h, 0f, 16f);
		}
	}

	// The draw of AIMain.SetAtkInput: weights of one hand group at one distance, in every column.
	static int[] Weights(int[,] tbl, int inputs, int brain, int range, int first, int count, int col)
	{
		// Each input has three distance rows, and each brain has inputs × 3 rows. With inputs 25,
		// brain 1, input 2 and range 2, the row is 75 + 6 + 2 = 83.
		return Enumerable.Range(first, count).Select(i => tbl[brain * inputs * 3 + i * 3 + range, col]).ToArray();
	}

	[Fact]
	public void EnemiesAttackWhenCloseAndWalkUpFromAfar()
	{
		var ai = Resources.Load<AIAtkProbsDt>("AIAtkProbsDt");
		var tables = typeof(AIAtkProbsDt).GetFields(BindingFlags.Public | BindingFlags.Instance)
			.Where(f => f.FieldType == typeof(int[,])).Select(f => (f.Name, (int[,])f.GetValue(ai))).ToList();
		// The count of 25 depends on every table being a public int[,] field. Renaming a field's
		// type or adding another one changes it.
		Assert.Equal(25, tables.Count);
		// hand groups as GetDtForDrawing gives them: bare hands, item S, item M, item L
		int[][] groups = { new[] { 0, 11 }, new[] { 11, 6 }, new[] { 17, 6 }, new[] { 23, 2 } };
		foreach (var (name, tbl) in tables)
		{
			bool dash = name.EndsWith("Dash");
			// Dash tables hold only the 11 bare-hand inputs, so only the first group is checked
			// for them.
			int inputs = dash ? 11 : 25;
			Assert.Equal(6 * inputs * 3, tbl.GetLength(0));
			Assert.Equal(12, tbl.GetLength(1));
			for (int brain = 0; brain < 6; brain++)
				for (int col = 0; col < 12; col++)
					foreach (var g in dash ? groups.Take(1) : groups)
					{
						int[] near = Weights(tbl, inputs, brain, 0, g[0], g[1], col);
						int[] far = Weights(tbl, inputs, brain, 2, g[0], g[1], col);
						// Near the enemy, the attacks after the group's first entry must together
						// outweigh that first entry.
						Assert.True(near.Skip(1).Sum() > near[0], name);
						// From far away only the group's first entry may be drawn; every other
						// weight is 0.
						Assert.True(far.Skip(1).Sum() == 0, name);
					}
			// a dizzy player (column groggy, either side): the grabbers only go for the grasp, the others attack as usual
			bool grabber = name.EndsWith("Abo") || name.EndsWith("Bru") || name.EndsWith("Kdn");
			// This reads brain 0, near range, the 11 bare-hand inputs and column 4. Entry 10 is
			// the grasp.
			int[] dizzy = Weights(tbl, inputs, 0, 0, 0, 11, 4);
			Assert.Equal(grabber, dizzy[10] > 0 && dizzy.Skip(1).Take(9).Sum() == 0);
		}
		// the redraw fires when the countdown reaches 1, so every wait passes through it
		Assert.Equal(30 * 6, ai.enmAtPrbDrawAdd.GetLength(0));
		// Every wait must be at least 2, so the countdown passes 1 before it could reach 0.
		Assert.True(ai.enmAtPrbDrawAdd.Cast<int>().All(v => v >= 2));
	}

	[Fact]
	public void BoxesHoldTheirEnemyInTheDrawnGroup()
	{
		var bx = Resources.Load<enemyBoxDt>("enemyBoxDt");
		for (int rnd = 0; rnd < 10; rnd++)
		{
			// The group is drawn per roll, so all ten rolls are checked against the same expected
			// type.
			int grp = bx.boxGroupNo[(int)_K.enIncludeBoxNo.includeBoxNo05, rnd];
			Assert.Equal((int)_K.enEnemyTypeNo.eet_Abo, bx.boxDt[5, grp, 0, (int)_K.enIncludeBoxProp.ibp_enmType]);
			Assert.Equal(0, bx.boxDt[0, grp, 0, (int)_K.enIncludeBoxProp.ibp_enmType]);
		}
	}
}
