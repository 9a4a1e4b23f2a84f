using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Konst;
using UnityEngine;
using Xunit;

// A story stage played as the start builds it (Stage01-1), stepped with keys; the game's own state read back.
// Person 0 is 1P; the wave-1 enemies take the free slots 1 and 2 (Williams, Rowper), wave 2 slots 3 and 4.
public class StagePlay
{
	protected Start start;

	/// <summary>
	/// Looked up on every use, not kept: each PlayIn builds a new start.
	/// </summary>
	protected static RefereeObj Ref { get { return GameObject.Find("RefereeObject").GetComponent<RefereeObj>(); } }
	protected static keepingDt KDt { get { return Resources.Load<keepingDt>("keepingDt"); } }
	protected static StageMng Stage { get { return GameObject.Find("Stage").GetComponent<StageMng>(); } }
	protected static RefereeObj.PersonRefDt P(int no) { return Ref.personRefDt[no]; }
	/// <summary>
	/// 1P's score as kept in keepingDt.
	/// </summary>
	protected static int Score { get { return KDt.GetKeepingDt(_K.enKeepingDt.ekd_scr1P); } }

	protected void Play(params string[] keys)
	{
		PlayIn("Stage01-1", keys);
	}

	// A keys file of host/keys (found from the tests' folder up).
	protected static string[] KeysFile(string name)
	{
		string root = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(root, "host", "keys"))) root = Path.GetDirectoryName(root);
		return File.ReadAllLines(Path.Combine(root, "host", "keys", name));
	}

	protected void PlayIn(string scene, params string[] keys)
	{
		// A new saves folder for every play, read in before the start, so no earlier test's saves
		// reach this one.
		Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", Path.Combine(Path.GetTempPath(), "story-" + Guid.NewGuid().ToString("N")));
		SecuredPlayerPrefs.Reload();
		start = new Start(scene, keys);
	}

	// Steps until the condition holds (false after max frames).
	protected bool RunUntil(Func<bool> cond, int max)
	{
		for (int i = 0; i < max; i++) {
			// Checked before each step: a condition already true costs no frame, and after max
			// steps it is checked once more.
			if (cond()) return true;
			start.Step();
		}
		return cond();
	}

	// The action and damage states a person goes through in n frames.
	protected HashSet<string> Watch(int person, int n)
	{
		// A set: only whether a state was seen can be asserted, not its order or how often.
		HashSet<string> seen = new HashSet<string>();
		for (int i = 0; i < n; i++) {
			start.Step();
			seen.Add(P(person).charState.ToString());
			seen.Add(P(person).charDamage.ToString());
		}
		return seen;
	}

	// Places an enemy (set up what keys would take long to reach): its position and the one it moves from.
	internal static void Put(int person, float x, float z = 200f)
	{
		// Both posNow and posReal are set so the enemy does not move back from where it was; its
		// height is left as it is.
		object enm = P(person).enmObj;
		foreach (string f in new[] { "posNow", "posReal" }) {
			object pos = typeof(Base01Enemy).GetField(f, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(enm);
			pos.GetType().GetField("x").SetValue(pos, x);
			pos.GetType().GetField("z").SetValue(pos, z);
		}
	}
}

// The jobs of a story stage.
public class StoryStageTests : StagePlay
{
	[Fact]
	public void PlayerWalksJumpsCrouchesAndDoesTheCommandSpecials()
	{
		// Walk left, walk up, A then A held with left, B in a jump, A while crouching.
		Play("0 LeftArrow", "12", "14 UpArrow", "20", "22 Z", "24 Z LeftArrow", "26", "40 C", "42", "50 X", "52", "91 Z", "93");
		start.Run(12);
		Assert.Equal(_K.enActMv.eam_walk, P(0).charState);
		Assert.True(P(0).posX < 520f);
		start.Run(8);
		Assert.True(P(0).posZ > 250f);	// up the screen
		HashSet<string> seen = Watch(0, 30);
		Assert.Contains("eam_headbutt", seen);	// A, then A held with forward
		float top = 0f;
		for (int i = 0; i < 40; i++) {
			start.Step();
			top = Math.Max(top, P(0).posY);
			seen.Add(P(0).charState.ToString());
		}
		Assert.True(top > 250f);
		Assert.Contains("eam_ryubi", seen);		// B high in a jump
		seen = Watch(0, 20);
		Assert.Contains("eam_crouch", seen);	// landing
		Assert.Contains("eam_tensatu", seen);	// A while crouching
		Assert.Equal(120f, P(0).posY);
	}

	[Fact]
	public void AttacksHitAnEnemyThatReelsFliesFallsAndDiesForPoints()
	{
		Play("0 LeftArrow", "12", "30 Z", "32", "44 X", "46", "58 Z", "60");
		PlayerAtkPoints pts = Resources.Load<PlayerAtkPoints>("PlayerAtkPoints");
		start.Run(28);
		Put(1, 395f);	// in front of 1P, who faces left
		HashSet<string> seen = Watch(1, 12);
		Assert.Contains("ead_dam1_f", seen);	// punch A reels
		// 18 is Williams's full stamina; punch A takes the first entry of Billy's table.
		Assert.Equal(18 - pts.playerAtkPowerBilly[0], P(1).stamina);
		Assert.Equal(pts.playerAtkPoints[0], Score);
		seen = Watch(1, 50);
		Assert.Contains("ead_groggy", seen);	// the kick empties the stamina and stuns (no points on an empty enemy)
		Assert.Contains("ead_fly1_f", seen);	// finisher A throws it
		Assert.True(RunUntil(() => P(1).charDamage == _K.enActDm.ead_death, 40));	// lands with no stamina
		Assert.False(P(1).use_f);
		// Points for punch A and finisher A only; the kick on an emptied enemy adds none.
		Assert.Equal(pts.playerAtkPoints[0] + pts.playerAtkPoints[3], Score);
	}

	[Fact]
	public void PlayerGrabsAGroggyEnemyKneesAndThrowsIt()
	{
		Play("30 X", "32", "44 RightArrow", "52", "56 Z", "58", "72 C", "74");
		start.Run(30);
		// Placed in reach of the kick pressed at frame 30.
		Put(1, 760f);
		start.Run(18);
		Assert.Equal(_K.enActDm.ead_groggy, P(1).charDamage);	// kicked
		Assert.True(RunUntil(() => P(0).charState == _K.enActMv.eam_graspPr, 10));	// walked into it
		Assert.Equal(1, P(0).preyNo);
		Assert.Equal(0, P(1).predatorNo);
		HashSet<string> seen = Watch(0, 20);
		Assert.Contains("eam_grasp", seen);
		Assert.Contains("eam_grpAtkA", seen);
		Assert.Equal(1, P(0).graspingAtkTimes);
		// Below the 6 the kick leaves (18 less a kick's 12): the knee hit.
		Assert.True(P(1).stamina < 6);
		seen = Watch(1, 30);
		Assert.Contains("ead_grpThrow", seen);
		Assert.Contains("ead_grpFlyB", seen);	// thrown over the shoulder
		Assert.True(RunUntil(() => P(1).charDamage == _K.enActDm.ead_death, 30));
	}

	[Fact]
	public void AboboHeadbuttsThePlayerDizzyGrabsAndThrowsIt()
	{
		Play(KeysFile("grab.keys"));	// wave 2's Abobo is person 4
		// Waits until Abobo, person 4, is the one that made 1P dizzy, and not some other attacker.
		Assert.True(RunUntil(() => P(0).charDamage == _K.enActDm.ead_groggy && P(0).a_charNo == 4, 1500));
		Assert.Equal(_K.enActMv.eam_headbutt, P(0).a_charState);
		Assert.True(RunUntil(() => P(4).charState == _K.enActMv.eam_grasp, 60));	// walks up to it and grabs
		Assert.Equal(0, P(4).preyNo);
		Assert.Equal(4, P(0).predatorNo);
		HashSet<string> seen = Watch(0, 30);
		Assert.Contains("ead_grpThrow", seen);
		Assert.Contains("ead_grpFlyB", seen);
	}

	[Fact]
	public void WeaponsArePickedUpSwungThrownAndEnemiesThrowTheirs()
	{
		Play("10 Z", "12", "31 Z", "33", "60 X", "62");
		start.Run(30);
		RefereeObj.ItemRefDt bat = Ref.itemRefDt[0];
		Assert.Equal(_K.enItemState.eis_Possessed, bat.itemState);
		// possessingItemSNo is the item's slot; the bat is slot 0, and -1 means empty hands.
		Assert.Equal(0, P(0).possessingItemSNo);
		Put(1, 760f);
		HashSet<string> seen = Watch(1, 20);
		Assert.Contains("ead_fly1_f", seen);	// the swung bat
		// The bat's power is entry 20 of Billy's table.
		Assert.Equal(18 - Resources.Load<PlayerAtkPoints>("PlayerAtkPoints").playerAtkPowerBilly[20], P(1).stamina);
		Assert.True(RunUntil(() => bat.itemState == _K.enItemState.eis_Move, 40));	// B throws it
		Assert.Equal(0, bat.throwerNo);
		Assert.Equal(-1, P(0).possessingItemSNo);
		Assert.True(RunUntil(() => bat.itemState == _K.enItemState.eis_Stay, 60));
		Assert.True(bat.posX > 900f);
		// Rowper kicks out a boomerang from its belt
		Put(2, 500f);
		Predicate<RefereeObj.ItemRefDt> boomerang = t => t.use_f && t.itemTypeNo == _K.enItemName.ein_S_Boomerang && t.throwerNo == 2;
		Assert.True(RunUntil(() => Array.Exists(Ref.itemRefDt, boomerang), 200));
		Assert.InRange(Array.Find(Ref.itemRefDt, boomerang).posX - P(2).posX, -200f, 200f);	// from the thrower's hand
	}

	[Fact]
	public void ItemsOfEachKindAreThrownCarriedBrokenOpenAndExplode()
	{
		Play(KeysFile("items.keys"));
		start.Run(1);
		// The first item in use of the type; null when there is none.
		Func<_K.enItemName, RefereeObj.ItemRefDt> item = type => Array.Find(Ref.itemRefDt, t => t.use_f && t.itemTypeNo == type);
		RefereeObj.ItemRefDt knife = item(_K.enItemName.ein_S_Knife), drum = item(_K.enItemName.ein_L_Drum), grenade = item(_K.enItemName.ein_E_Grenade);
		Assert.True(RunUntil(() => knife.possessorNo == 0, 30));
		Assert.True(RunUntil(() => knife.itemState == _K.enItemState.eis_Move, 40));
		float y = knife.posY;
		start.Run(5);
		Assert.Equal(y, knife.posY);	// straight
		Assert.True(RunUntil(() => P(0).charState == _K.enActMv.eam_carryNormal, 30));	// the drum lifted overhead
		Assert.Same(drum, Ref.itemRefDt[P(0).possessingItemSNo]);
		Assert.Contains("eam_carryWalk", Watch(0, 15));
		Assert.True(RunUntil(() => drum.itemState == _K.enItemState.eis_Move && drum.throwerNo == 0, 20));
		Assert.True(RunUntil(() => drum.itemState == _K.enItemState.eis_Stay, 60));
		Assert.True(RunUntil(() => grenade.itemState == _K.enItemState.eis_Explosion, 120));	// thrown at the wave
		Assert.True(RunUntil(() => P(2).charDamage == _K.enActDm.ead_fly1_f, 40));	// Rowper walks into the blast
		Assert.Equal(_K.enItemState.eis_Explosion, grenade.itemState);
		Assert.True(P(2).stamina < 18);
		// boxes: the thrown one breaks and drops its stick; the one let go of lets its Williams out, who takes the stick
		start = new Start("Stage03-1", KeysFile("boxes.keys"));
		start.Run(1);
		RefereeObj.ItemRefDt box = Ref.itemRefDt[17], other = Ref.itemRefDt[18], stick = Ref.itemRefDt[19];
		// The stick starts inside box 17, and Williams, person 5, inside box 18.
		Assert.Equal(17, stick.inBoxNo);
		Assert.Equal(18, P(5).inItemNo);
		Assert.True(RunUntil(() => box.itemState == _K.enItemState.eis_Explosion, 120));
		Assert.True(stick.inBoxNo < 0 && stick.itemState == _K.enItemState.eis_Drop);
		Assert.True(RunUntil(() => other.itemState == _K.enItemState.eis_Drop && other.throwerNo < 0, 60));
		Assert.True(RunUntil(() => P(5).inItemNo < 0, 30));
		Assert.True(RunUntil(() => stick.possessorNo == 5, 70));
		Assert.Equal(19, P(5).possessingItemSNo);
		Assert.True(RunUntil(() => P(5).charState == _K.enActMv.eam_itmDefH, 30));	// throws it at 1P
		Assert.True(RunUntil(() => P(0).stamina < 128, 20));
	}

	[Fact]
	public void EnemiesHurtThePlayerWhoLosesLivesThenTheContinueRunsOutToTheTitle()
	{
		Play();
		start.Run(30);
		Put(1, 760f);
		Assert.True(RunUntil(() => P(0).stamina < 128, 100));
		// Cuts 1P's stamina so the next blows knock it out soon.
		P(0).stamina = 5;
		Assert.True(RunUntil(() => KDt.GetKeepingDt(_K.enKeepingDt.ekd_rst1P) == 2, 300));	// knocked out: a life less
		Assert.Equal(128, P(0).stamina);
		// No lives left, so the next knock-out goes to the continue countdown.
		KDt.SetKeepingDt(_K.enKeepingDt.ekd_rst1P, -1);
		P(0).stamina = 5;
		Assert.True(RunUntil(() => Ref.playerRefDt[0].continueWaitTime_f, 300));
		// The continue has not used up a credit.
		Assert.Equal(3, KDt.GetKeepingDt(_K.enKeepingDt.ekd_crd));
		Assert.True(RunUntil(() => Engine.ActiveScene == "Scene00-Title", 300 + 120 + 40));	// no continue taken
	}

	[Fact]
	public void EnemiesComeByWaveTargetThePlayerApproachAndAttack()
	{
		Play("0 RightArrow", "20");	// past the bat, which the Williams would take up first
		start.Run(20);
		Assert.NotEqual(_K.enActMv.eam_init, P(1).charState);	// wave 1 enters
		Assert.NotEqual(_K.enActMv.eam_init, P(2).charState);
		Assert.Equal(_K.enActMv.eam_init, P(3).charState);		// wave 2 waits for its area
		float far = P(1).posX - P(0).posX;
		// tgDist turns non-zero once the enemy has picked its target.
		Assert.True(RunUntil(() => P(1).tgDist[0].x != 0, 40));
		Assert.Equal(0, P(1).tgID);
		Assert.True(RunUntil(() => P(1).posX - P(0).posX < 200f, 200));
		// The enemy started more than 1000 away and closed to under 200.
		Assert.True(far > 1000f);
		HashSet<string> seen = Watch(1, 90);
		Assert.True(seen.Overlaps(new[] { "eam_punchA", "eam_punchB", "eam_kick" }));
		Assert.True(P(0).stamina < 128);
	}

	[Fact]
	public void CameraFollowsTheAreaAdvancesWhenAWaveDiesAndTheStageEnds()
	{
		List<string> keys = new List<string>();
		// For each frame f: X at f+1 let go at f+3, Z at f+15 let go at f+17. For f = 30: kick at
		// 31, finisher A at 45.
		foreach (int f in new[] { 30, 120, 540, 600, 684 }) keys.AddRange(new[] { (f + 1) + " X", (f + 3).ToString(), (f + 15) + " Z", (f + 17).ToString() });
		keys.AddRange(new[] { "250 RightArrow", "520" });
		Play(keys.ToArray());
		Camera cam = GameObject.Find("Main Camera").GetComponent<Camera>();
		for (int enemy = 1; enemy <= 2; enemy++) {
			// To frame 30, then to frame 120, so each enemy is placed just before its kick.
			start.Run(enemy == 1 ? 30 : 120 - start.Frame);
			Put(enemy, P(0).posX + 110f);	// kicked, then finisher A
		}
		Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 1, 250 - start.Frame));
		// The camera's place for area 1.
		Assert.Equal(1120f, cam.transform.position.x);
		Assert.Equal(_K.enActMv.eam_init, P(3).charState);
		start.Run(520 - start.Frame);	// walked right: the camera follows into area 1 and wave 2 comes
		Assert.True(cam.transform.position.x > 2500f);
		Assert.NotEqual(_K.enActMv.eam_init, P(3).charState);
		foreach (int f in new[] { 540, 600, 684 }) {	// Williams, then Abobo twice (more stamina)
			start.Run(f - start.Frame);
			Put(f == 540 ? 3 : 4, P(0).posX + 110f);
		}
		Assert.True(RunUntil(() => Stage.GetStgAreaNo() == 2, 200));
		Assert.True(RunUntil(() => Engine.ActiveScene == "Stage01-2", 200));
	}
}
