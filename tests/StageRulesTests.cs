using System;
using Konst;
using UnityEngine;
using Xunit;

// The rules the story stage's jobs rest on: hit rectangles, damage and points, floor and walls, the knock-back
// flight, and the wave bookkeeping that advances the area.
public class StageRulesTests : StagePlay
{
	[Fact]
	public void HitsNeedOverlapInDepthAndLandOncePerAttackOrThrow()
	{
		// Each entry is a frame and the keys held from it; a bare frame lets them all go.
		Play("30 X", "32", "42 X", "44");
		start.Run(30);
		Put(1, 740f, 260f);	// in reach, but 60 deeper
		start.Run(12);
		// 18 is the enemy's full stamina: the punch missed.
		Assert.Equal(18, P(1).stamina);
		Put(1, 740f);
		start.Run(4);
		Assert.Equal(6, P(1).stamina);	// a kick's 12
		start.Run(8);
		Assert.Equal(6, P(1).stamina);	// its rectangle stays out: still one hit
		// Rowper's kick, then the boomerang from its belt: one hit each
		Play("0 LeftArrow", "12");
		start.Run(20);
		Put(2, 395f);
		Assert.True(RunUntil(() => P(0).stamina < 116, 30));
		int hit = P(0).stamina;
		start.Run(12);
		Assert.Equal(hit, P(0).stamina);
	}

	[Fact]
	public void DamageAndPointsFollowTheAttackTables()
	{
		Play();
		start.Run(20);
		PlayerAtkPoints pts = Resources.Load<PlayerAtkPoints>("PlayerAtkPoints");
		// Makes 1P the attacker, so Billy's power table applies.
		P(1).a_charNo = 0;
		Ref.SetPersonStaminaFromDm(1, _K.enActMv.eam_kick);
		Assert.Equal(18 - pts.playerAtkPowerBilly[2], P(1).stamina);
		Ref.SetPersonPointsFromAtk(0, _K.enActMv.eam_kick, -1, 1);
		Assert.Equal(pts.playerAtkPoints[1], Score);
		// From now on Jimmy's table is added for 1P's blows.
		P(0).playerType = _K.enPlayerTypeNo.ept_Jim;
		Ref.SetPersonStaminaFromDm(1, _K.enActMv.eam_punchA);
		// Stamina never goes below -1.
		Assert.Equal(Math.Max(-1, 18 - pts.playerAtkPowerBilly[2] - pts.playerAtkPowerJimmy[0]), P(1).stamina);
		Ref.SetPersonStaminaFromDm(1, _K.enActMv.eam_finA);
		Assert.Equal(-1, P(1).stamina);	// floored
		Ref.SetPersonPointsFromAtk(0, _K.enActMv.eam_punchA, -1, 1);
		Assert.Equal(pts.playerAtkPoints[1], Score);	// nothing for punching the beaten
		Ref.SetPersonPointsFromAtk(0, _K.enActMv.eam_finA, -1, 1);
		Assert.Equal(pts.playerAtkPoints[1] + pts.playerAtkPoints[3], Score);
		Ref.SetPersonPointsFromAtk(0, _K.enActMv.eam_normal, 0, 1);	// the bat thrown
		Assert.Equal(pts.playerAtkPoints[1] + pts.playerAtkPoints[3] + pts.playerAtkPointsItems[(int)_K.enItemName.ein_M_Bat], Score);
	}

	[Fact]
	public void TheFloorAndWallsBoundTheWalk()
	{
		Play("0 DownArrow", "40 UpArrow", "100 LeftArrow");
		start.Run(40);
		Assert.Equal(45f, P(0).posZ);	// the front wall row
		start.Run(60);
		Assert.InRange(P(0).posZ, 300f, 359f);	// the back wall row
		start.Run(50);
		float x = P(0).posX;
		start.Run(10);
		Assert.Equal(x, P(0).posX);	// the screen's left edge
		Assert.InRange(x, 160f, 300f);
		// 24 dots × 5 = 120.
		Assert.Equal(120f, P(0).posY);	// the stage floor: lowestFloor 24 dots
	}

	[Fact]
	public void KnockedFlyingArcsAwayLandsDownAndGetsUp()
	{
		Play("30 C", "32", "38 Z", "40");
		start.Run(40);
		Put(1, 740f);	// into the jump kick (placed sooner, it attacks 1P first)
		// Declared outside the lambdas so the conditions can update them as frames go by.
		float x = 0f, top = 0f;
		Assert.True(RunUntil(() => P(1).charDamage == _K.enActDm.ead_fly1_f, 20));	// the jump kick
		x = P(1).posX;
		Assert.True(RunUntil(() => { top = Math.Max(top, P(1).posY); return P(1).charDamage == _K.enActDm.ead_down; }, 30));
		Assert.True(top > 180f);
		Assert.Equal(120f, P(1).posY);
		Assert.True(P(1).posX > x + 40f);	// away from the kicker
		Assert.True(RunUntil(() => P(1).charDamage == _K.enActDm.ead_awake, 60));	// stamina left: up again
		Assert.True(RunUntil(() => P(1).charDamage == _K.enActDm.ead_normal, 30));
	}

	[Fact]
	public void TheAreaAdvancesFortyFramesAfterAWavesLastDeath()
	{
		Play("31 X", "33", "45 Z", "47", "121 X", "123", "135 Z", "137");
		start.Run(30);
		// personTotalAreaNo[1] counts wave 1's enemies still standing: 2, then 1, then 0.
		Assert.Equal(2, Ref.personTotalAreaNo[1]);
		Put(1, 750f);
		Assert.True(RunUntil(() => !P(1).use_f, 90));
		Assert.Equal(1, Ref.personTotalAreaNo[1]);
		// Steps to frame 120 exactly, so the second enemy meets the kick pressed at 121.
		start.Run(120 - start.Frame);
		Put(2, 750f);
		Assert.True(RunUntil(() => !P(2).use_f, 90));
		Assert.Equal(0, Ref.personTotalAreaNo[1]);
		Assert.True(Stage.enmStDt[1, 1].dead_f && Stage.enmStDt[1, 2].dead_f);
		// 39 frames leave the area as it was; the 40th moves it on.
		start.Run(39);
		Assert.Equal(0, Stage.GetStgAreaNo());
		start.Run(1);
		Assert.Equal(1, Stage.GetStgAreaNo());
		Assert.True(Stage.stgAreaTransition_f);	// the "GO" sign
		Assert.False(Stage.stgAreaTransited_f);	// wave 2 waits for the player to walk in
		start.Run(30);
		Assert.Equal(_K.enActMv.eam_init, P(3).charState);
	}
}
