using System;
using System.IO;
using Konst;
using Xunit;

// The stages' floors, tiles and gimmicks (StageMng.InitStageFeatureDts and the start's gimmick objects), each reached
// from the stage's start.
public class StageFeaturesTests : StagePlay
{
	static string[] KeysFile(string name)
	{
		string root = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(root, "host", "keys"))) root = Path.GetDirectoryName(root);
		return File.ReadAllLines(Path.Combine(root, "host", "keys", name));
	}

	[Fact]
	public void APitKillsALadderClimbsOntoARaisedFloorAndABeamEnds()
	{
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
	}

	[Fact]
	public void ATileInTheSecondAreaMovesTheAreaOn()
	{
		foreach (string stage in new[] { "Stage10-2", "Stage07-2" })	// the tile's row read from the front, and from the back
		{
			PlayIn(stage, KeysFile("stage.keys"));
			Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 1, 400));
			Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 2, 100));
			Assert.InRange(P(0).posX, 2400f, 2480f);
		}
	}
}
