using System;
using Konst;
using Xunit;

// The stages' floors, tiles and gimmicks (StageMng.InitStageFeatureDts and the start's gimmick objects), each reached
// from the stage's start.
public class StageFeaturesTests : StagePlay
{
	[Fact]
	public void APitKillsALadderClimbsOntoARaisedFloorABeamEndsWallsStopAndWaterSplashes()
	{
		PlayIn("Stage05-2", KeysFile("walls.keys"));
		start.Run(30);
		Assert.Equal(600f, P(0).posX);	// held on the edge's far side, a chip off the block
		start.Run(30);
		Assert.Equal(560f, P(0).posX);	// at the block itself where it has no edge
		Assert.Equal(120f, P(0).posY);

		PlayIn("Stage05-2", KeysFile("floors.keys"));
		Assert.True(RunUntil(() => KDt.GetKeepingDt(_K.enKeepingDt.ekd_rst1P) == 2, 60));	// fell into the pit (x 320..479)
		start.Run(5);
		Assert.Equal(120f, P(0).posY);	// back on the floor beside it
		Assert.True(P(0).posX >= 480f);
		Assert.True(RunUntil(() => P(0).charState == _K.enActMv.eam_ladder, 60));
		Assert.True(RunUntil(() => P(0).charState != _K.enActMv.eam_ladder, 40));
		Assert.Equal(280f, P(0).posY);	// 4 chips up
		Assert.True(P(0).posZ >= 240f);
		Assert.True(RunUntil(() => P(0).posX >= 1240f, 60));
		Assert.Equal(280f, P(0).posY);	// on the beam's last chip
		Assert.True(RunUntil(() => P(0).posY == 120f, 20));	// fallen from its end
		Assert.True(P(0).posX >= 1280f);

		PlayIn("Stage06-2", KeysFile("floors.keys"));	// water where Stage05-2 has its pit: a landing splashes
		Assert.True(RunUntil(() => P(0).splash_f, 40));
		int lives = KDt.GetKeepingDt(_K.enKeepingDt.ekd_rst1P);
		Assert.True(RunUntil(() => KDt.GetKeepingDt(_K.enKeepingDt.ekd_rst1P) == lives - 1 && !P(0).splash_f, 90));
	}

	[Fact]
	public void AConveyorCarriesAndABlinkingFloorDrops()
	{
		PlayIn("Stage08-3", KeysFile("conveyor.keys"));
		start.Run(8);
		float x = P(0).posX;
		start.Run(10);
		Assert.Equal(_K.enActMv.eam_normal, P(0).charState);
		Assert.Equal(x + 50f, P(0).posX);	// 5 a frame
		Assert.True(RunUntil(() => P(0).posY == 160f && P(0).charState != _K.enActMv.eam_jump, 40));	// landed on the floor a chip high
		x = P(0).posX;
		Assert.True(RunUntil(() => P(0).posY == 120f, 40));
		Assert.Equal(x, P(0).posX);
	}

	[Fact]
	public void ALiftAndAnElevatorCarryAPileHurtsAndAGearThrows()
	{
		// an enemy that walks onto the lift rides it and never sinks under the stage's floor (before: its row's depth lower)
		PlayIn("Stage08-3");
		start.Run(10);
		Put(1, 560f, 210f);
		float lowest = 999f;
		for (int i = 0; i < 60; i++)
		{
			start.Step();
			lowest = Math.Min(lowest, P(1).posY);
		}
		Assert.Equal(120f, lowest);

		foreach (string stage in new[] { "Stage12-1", "Stage08-3" })	// the elevator, then the lift
		{
			PlayIn(stage, KeysFile("lift.keys"));
			start.Run(10);
			float low = 999f, high = 0f;
			for (int i = 0; i < 80; i++)
			{
				start.Step();
				low = Math.Min(low, P(0).posY);
				high = Math.Max(high, P(0).posY);
			}
			Assert.Equal(_K.enActMv.eam_normal, P(0).charState);
			Assert.True(low <= 130f && high >= 310f);	// the floor from 120 to 320
			Assert.Equal(stage == "Stage12-1" ? 315f : 200f, P(0).posZ);	// the moving elevator holds the players in its row
		}
		Assert.True(RunUntil(() => P(0).stamina == 128 - 58, 40));	// the pile's blow
		Assert.True(RunUntil(() => P(0).charDamage == _K.enActDm.ead_normal, 80));
		Assert.True(RunUntil(() => P(0).charDamage == _K.enActDm.ead_fly1_f, 80));	// thrown by the gear, unhurt
		Assert.Equal(70, P(0).stamina);
		Assert.InRange(P(0).posX, 280f, 359f);
	}

	[Fact]
	public void ATileInTheSecondAreaMovesTheAreaOnAndARecoverPointBringsBack()
	{
		foreach (string stage in new[] { "Stage10-2", "Stage07-2" })	// the tile's row read from the front, and from the back
		{
			PlayIn(stage, KeysFile("stage.keys"));
			Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 1, 400));
			if (stage == "Stage07-2")
			{
				// over the recover point into the pit: 1P comes back at the point's place (SetRecoverPointArr), not beside the pit
				Assert.True(RunUntil(() => KDt.GetKeepingDt(_K.enKeepingDt.ekd_rst1P) == 2, 100));
				Assert.Equal(1720f, P(0).posX);
				Assert.Equal(355f, P(0).posZ);
			}
			Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 2, 100));
			Assert.InRange(P(0).posX, 2400f, 2480f);
		}
	}

	[Fact]
	public void APlayerOutOfStaminaInStage08_4ComesBackAtItsAreasRecoverPointAndPlaysOn()
	{
		PlayIn("Stage08-4", KeysFile("life-lost.keys"));
		Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 2, 200));
		// wave 3 beats 1P where it stands; it comes back at area 2's point (SetRecoverPointArr: chip 46, row 10) on that
		// area's floor, before: IndexOutOfRange in SetForceAddAreaNo
		Assert.True(RunUntil(() => KDt.GetKeepingDt(_K.enKeepingDt.ekd_rst1P) == 2, 800));
		start.Run(30);
		Assert.Equal(1840f, P(0).posX);
		Assert.Equal(435f, P(0).posZ);
		Assert.Equal(128, P(0).stamina);
		Assert.Equal(2, Stage.GetStgAreaNo());
		Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 3, 200));	// walks on over tile 8
	}
}
