/*
 * Plays missions 2 and 8 to their ends from key files and waits a bounded number of frames for
 * each stage area. Both tests check that input is denied during the helicopter scene, that the
 * helicopters move, that the mission is marked clear, that the cleared mission number is saved,
 * and which scenes follow.
 */
using UnityEngine;
using Xunit;

// Missions 2 and 8 end with their helicopter (StageMng.SetSceneScreenHeriM2/M8), played with the keys files of host/keys.
public class MissionEndTests : StagePlay
{
	/// <summary>
	/// The world y of the object found by path; comparing it before and after shows the helicopter
	/// rising.
	/// </summary>
	static float HeriY(string path) { return GameObject.Find(path).transform.position.y; }

	[Fact]
	public void Mission2EndsWithJakesHelicopterOnThePadAfterTheLastWave()
	{
		PlayIn("Stage02-1", KeysFile("mission2.keys"));
		Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 5, 1800));	// waves 1-5 beaten
		Assert.False(Ref.cmnDt.missionClear_f);
		Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 6, 400));	// tile 2
		// One more step after area 6 starts the helicopter scene, in which input is denied.
		start.Step();
		Assert.True(Stage.GetDenyInput(0));
		float y = HeriY("Stage/HeriObjectsM2");
		Assert.True(RunUntil(() => Ref.cmnDt.missionClear_f, 200));
		Assert.True(HeriY("Stage/HeriObjectsM2") > y + 500f);			// flown off
		Assert.Equal(6, Stage.GetStgAreaNo());
		// The saved value is the cleared mission's number; -1 would mean that nothing was saved.
		Assert.Equal(2, SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", -1));
		Assert.True(RunUntil(() => Engine.ActiveScene == "Scene03-02to03", 300));
		Assert.True(RunUntil(() => Engine.ActiveScene == "Stage03-1", 200));
	}

	[Fact]
	public void Mission8EndsAfterCaseysHelicopterAndTheLastWave()
	{
		PlayIn("Stage08-4", KeysFile("mission8.keys"));
		start.Run(30);
		Assert.Equal(1, Stage.GetStgAreaNo());							// area 0 moves on at once
		Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 5, 1000));	// tiles 7-10
		Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 6, 500));	// wave 6
		Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 7, 500));	// door 6 opened and walked into
		Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 8, 300));	// tile 17 before door 16
		start.Step();
		Assert.True(Stage.GetDenyInput(0));
		// Casey's x and the helicopter's y are taken at the start of the scene, for the checks
		// after area 9.
		float x = GameObject.Find("Stage/OutHeriCas").transform.position.x, y = HeriY("Stage/HeriObjectsM8");
		Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 9, 300));	// after the helicopter
		Assert.False(Stage.GetDenyInput(0));
		Assert.True(GameObject.Find("Stage/OutHeriCas").transform.position.x > x);	// Casey jumped in
		Assert.True(HeriY("Stage/HeriObjectsM8") > y + 200f);
		Assert.False(Ref.cmnDt.missionClear_f);
		Assert.True(RunUntil(() => Ref.cmnDt.missionClear_f, 800));	// the last wave
		Assert.Equal(10, Stage.GetStgAreaNo());
		Assert.Equal(8, SecuredPlayerPrefs.GetInt("saveDtKeyStgClear", -1));
		Assert.True(RunUntil(() => Engine.ActiveScene == "Scene09-08to09", 400));
	}
}
