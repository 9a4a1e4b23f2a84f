// The scenes of the game as the start builds them: only the objects that the scripts look up, with the values a Unity scene would have set in their Inspector, created in the order of
// the editor's scenes (the common objects, the stage, then players before enemies, then items).
using System;
using System.Collections.Generic;
using System.Reflection;
using Konst;
using UnityEngine;

public static partial class Scenes
{
	public static readonly string[] Stages = {
		"Stage01-1", "Stage01-2", "Stage02-1", "Stage03-1", "Stage03-2", "Stage04-1", "Stage04-2", "Stage05-1", "Stage05-2", "Stage05-3",
		"Stage06-1", "Stage06-2", "Stage06-3", "Stage07-1", "Stage07-2", "Stage08-1", "Stage08-2", "Stage08-3", "Stage08-4",
		"Stage09-1", "Stage09-2", "Stage09-3", "Stage10-1", "Stage10-2", "Stage10-3", "Stage10-4", "Stage10-5", "Stage10-6",
		"Stage10-7", "Stage10-8", "Stage10-9", "Stage11-1", "Stage11-2", "Stage11-4", "Stage11-5", "Stage12-1", "Stage12-2" };

	/// <summary>
	/// Each path of the scene being built, mapped to its object. It is cleared at every Build, so a
	/// new scene never reuses the last one's objects.
	/// </summary>
	static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	public static void Register()
	{
		// Every story stage shares StoryStage and tells itself apart by
		// Application.loadedLevelName.
		foreach (string stage in Stages) Engine.RegisterScene(stage, delegate { Build(StoryStage, true); });
		RegisterScreens();
		RegisterModes();
		RegisterOnline();
		foreach (string item in new[] { "Item02_S_Boomerang", "Item19_C_Smoke", "Item20_C_Shuriken", "Item21_C_Knife", "Item22_C_FireBottle", "Item23_C_Dynamite", "Item24_C_Grenade", "Item25_C_Aura" })
		{
			// Substring(7) drops the "ItemNN_" prefix: "Item19_C_Smoke" gives ein_C_Smoke.
			_K.enItemName type = (_K.enItemName)Enum.Parse(typeof(_K.enItemName), "ein_" + item.Substring(7));
			// item and type are fresh on each pass of the loop, so each prefab builds its own
			// kind.
			Engine.RegisterPrefab("Prefabs/items_concealed/" + item, delegate { return ItemObject(new GameObject(item), type); });
		}
		foreach (string splash in new[] { "gimmick_splash06-2", "gimmick_splash07-1" })
		{
			Engine.RegisterPrefab("Prefabs/stage_splash/" + splash, delegate { return Obj(splash, typeof(SpriteRenderer), typeof(StGmkAnm)); });
		}
	}

	// A scene: the common objects, the scene's own, then InitAfterAllLoad; fight: a scene where the enemies fight.
	static void Build(Action scene, bool fight)
	{
		made.Clear();
		Common(fight);
		scene();
		// On scenes with players, Players has already made this object, and this call adds
		// nothing.
		Obj("InitAfterAllLoad", typeof(InitAfterAllLoad));
	}

	// The objects every scene has; the singletons only where no earlier scene kept them.
	static void Common(bool fight)
	{
		// made is cleared per scene, so the objects kept from earlier scenes are looked up with
		// GameObject.Find instead.
		if (GameObject.Find("SoundObjects") == null) Obj("SoundObjects", typeof(SoundPlayer), typeof(SingletonDataLoad), typeof(SingletonSpriteLoad));
		if (GameObject.Find("InputReceiver") == null) Obj("InputReceiver", typeof(InputReceiver));
		if (GameObject.Find("RandomSeedManager") == null) Obj("RandomSeedManager", typeof(RandomSeedManager));
		Obj("BlackBelt", typeof(BlackBelt));
		RefereeObj refObj = Obj("RefereeObject", typeof(RefereeObj)).GetComponent<RefereeObj>();
		refObj.soAiAtkProbsDt = Resources.Load<AIAtkProbsDt>("AIAtkProbsDt");
		refObj.soEnmAtkDt = Resources.Load<enemyAtkDt>("enemyAtkDt");
		refObj.soEnmTypeDt = Resources.Load<enemyTypeDt>("enemyTypeDt");
		refObj.soPlayerAtkPoint = Resources.Load<PlayerAtkPoints>("PlayerAtkPoints");
		refObj.soEnmBoxDt = Resources.Load<enemyBoxDt>("enemyBoxDt");
		Obj("Stage", typeof(StageMng));
		if (fight) Obj("AIMain", typeof(AIMain));	// the enemies' AI, the fights only
		Obj("Main Camera", typeof(Camera)).transform.position = new Vector3(960f, 540f, -10f);
		Obj("Char", typeof(InputKey));
		NetworkWaitAnimation wait = Obj("WaitAnimation", typeof(NetworkWaitAnimation)).GetComponent<NetworkWaitAnimation>();
		// These are serialized fields of NetworkWaitAnimation, set through reflection as the
		// Inspector would.
		Set(wait, "dotRender", Obj("WaitAnimation/Dots", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>());
		Set(wait, "charRender", Obj("WaitAnimation/Chars", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>());
		Set(wait, "dotAnimSprite", Blank("dot", 4));
		Set(wait, "charAnimSprite", Blank("char", 4));
	}

	// A story stage: both players, the enemies of two waves, and items.
	static void StoryStage()
	{
		Players();
		// For Stage08-4 this puts the four enemies in waves 2 and 3 instead of 1 and 2.
		int wave = Application.loadedLevelName == "Stage08-4" ? 2 : 1;	// Stage08-4 leaves area 0 at once: its first wave fights in area 1
		Enemy(_K.enEnemyTypeNo.eet_Wil, wave, 1, 900f, 160f);
		Enemy(_K.enEnemyTypeNo.eet_Row, wave, 2, 1100f, 240f);
		Enemy(_K.enEnemyTypeNo.eet_Wil, wave + 1, 1, 2700f, 160f);
		Enemy(Application.loadedLevelName == "Stage01-1" ? _K.enEnemyTypeNo.eet_Abo : _K.enEnemyTypeNo.eet_Lin, wave + 1, 2, 2900f, 240f);	// Abobo grabs a dizzy player
		Item(_K.enItemName.ein_M_Bat, 700f, 200f);
		if (Application.loadedLevelName == "Stage01-1")
		{
			// up the screen from 1P: a knife, a drum to lift overhead, a grenade
			Item(_K.enItemName.ein_S_Knife, 560f, 330f);
			Item(_K.enItemName.ein_L_Drum, 480f, 330f);
			Item(_K.enItemName.ein_E_Grenade, 400f, 330f);
		}
		// boxes (not in Stage01-1: as a stage starts, each box draws its contents from the random numbers all share): box 17
		// holds item 19 (enemyBoxDt: box type 19), a stick that enemies of area 1 may pick up; box 18, of area 1 as the
		// enemy it lets out, holds the Williams (box type 1) whose inItemID names it
		if (Application.loadedLevelName == "Stage03-1")
		{
			Base02Item box = Item(_K.enItemName.ein_X_Box, 440f, 330f).GetComponent<Base02Item>();
			box.itemNo = 17; box.includeObj_f = true; box.boxTypeNo = _K.enIncludeBoxNo.includeBoxNo19;
			// inBoxNo 17 ties the stick to the box whose itemNo is 17.
			Base02Item stick = Item(_K.enItemName.ein_M_MetalStick, 440f, 330f).GetComponent<Base02Item>();
			stick.itemNo = 19; stick.inBoxNo = 17; stick.areaNo = 1;
			box = Item(_K.enItemName.ein_X_Box, 300f, 330f).GetComponent<Base02Item>();
			box.itemNo = 18; box.includeObj_f = true; box.boxTypeNo = _K.enIncludeBoxNo.includeBoxNo01; box.areaNo = 1;
			// Named with the suffix _1_3: wave 1, third in the wave. inItemID 18 matches the
			// second box's itemNo.
			Enemy(_K.enEnemyTypeNo.eet_Wil, 1, 3, 300f, 330f).GetComponent<EnemyStatus>().inItemID = 18;
		}
		Gimmicks();
		if (Application.loadedLevelName == "Stage11-4") Obj("m11_4", typeof(SpriteRenderer), typeof(StageDt11_4));	// the road of the loop stage
		if (Application.loadedLevelName == "Stage02-1" || Application.loadedLevelName == "Stage08-4") HeriStage();
	}

	// Missions 2 and 8 end with a helicopter (StageMng.SetSceneScreenHeriM2/M8, its Inspector timings in frames and dots a
	// second) on the last screen of their stage data (StageMng.HeriStages.cs), and have waves beyond wave 2: Stage02-1 one enemy
	// in each of waves 3-5 (areas 3-5 move on their waves), Stage08-4 in wave 6 (area 5) and in wave 10 after the helicopter.
	static void HeriStage()
	{
		// No components are passed, so this returns the Stage made in Common.
		StageMng stgMng = Obj("Stage").GetComponent<StageMng>();
		Obj("SceneScreecObject", typeof(SceneScreen));	// the sheet of pictures of Jake and Casey
		if (Application.loadedLevelName == "Stage02-1")
		{
			// x = 1920 × wave: 5760, 7680 and 9600 for waves 3 to 5.
			for (int wave = 3; wave <= 5; wave++) Enemy(_K.enEnemyTypeNo.eet_Wil, wave, 1, 1920f * wave, 200f);
			Obj("Stage/HeriObjectsM2").transform.position = new Vector3(11200f, 700f, 0f);	// over the right of area 5's screen
			Obj("Stage/HeriObjectsM2/Hericopter", typeof(SpriteRenderer));
			Obj("Stage/HeriObjectsM2/Jake", typeof(SpriteRenderer));
			stgMng.scHeriM2Dt = new StageMng.SceneHeriM2Dt { upSpeed = 60f, frHover = 4, hoverShiftTimes = 2, frStand = 30, frEmbarkation = 30, frWaitFlight = 30, frWaitGameClear = 60 };
			return;
		}
		Enemy(_K.enEnemyTypeNo.eet_Wil, 6, 1, 5240f, 200f);
		Enemy(_K.enEnemyTypeNo.eet_Row, 10, 1, 5740f, 200f);
		Obj("Stage/HeriObjectsM8").transform.position = new Vector3(5880f, 800f, 0f);	// over the right of area 7's screen
		Obj("Stage/HeriObjectsM8/Hericopter", typeof(SpriteRenderer));
		Obj("Stage/HeriObjectsM8/OnHeriCas", typeof(SpriteRenderer));
		Obj("Stage/OutHeriCas", typeof(SpriteRenderer)).transform.position = new Vector3(4880f, 200f, 0f);	// Casey before she jumps in
		stgMng.scHeriM8Dt = new StageMng.SceneHeriM8Dt { upSpeed = 60f, frHover = 4, hoverShiftTimes = 2, frWaitJumpToHeri = 30, posJumpToHeriX = 1176,
			posJumpToHeriY = 160, spdJumpToHeriX = 120f, spdJumpToHeriY = 72f, frWaitInToHeri = 20, frWaitFlight = 30, frWaitGameClear = 60 };
	}

	// Char/PlayerObject/PlayerSprite and PlayerSprite2, each with the enemy characters it may play as.
	static void Players()
	{
		Obj("InitAfterAllLoad", typeof(InitAfterAllLoad));	// before the players: its Start finds the enemy characters a player may play as
		ePlayBaseDt baseDt = Resources.Load<ePlayBaseDt>("ePlayBaseDt");
		for (int p = 0; p < 2; p++)
		{
			string path = "Char/PlayerObject/PlayerSprite" + (p == 0 ? "" : "2");
			GameObject pl = Obj(path, typeof(SpriteRenderer), typeof(AnimeDt_Player), typeof(SpriteColorFX.SpriteColorRampMask), typeof(Base00Player));
			pl.GetComponent<Base00Player>().playerNo = p;
			pl.transform.position = new Vector3(640f, 24f, 200f);
			// One debug object for each of the 30 enemy characters, matching AnimeNames. Type
			// numbers start at 1, so e + 1.
			for (int e = 0; e < 30; e++)
			{
				GameObject debug = EnemyObject(path + "/EnemyDebugPrefabs/" + baseDt.enemyObjName[e] + "/" + baseDt.enemyObjChildName[e], (_K.enEnemyTypeNo)(e + 1));
				EnemyStatus st = debug.GetComponent<EnemyStatus>();
				st.debugChar_f = true;
				st.debugCharFor2P_f = p == 1;
				debug.GetComponent<Base01Enemy>().personNo = p;
				// Left inactive. EnemyStatus marks whether it belongs to 2P, and personNo is the
				// player's own slot.
				debug.SetActive(false);
			}
		}
	}

	// An enemy of the stage's wave (EnemyStatus.areaNo) that comes in from the wave's far position; numbered (on the
	// story stages): its object's name carries the wave and its place in the wave.
	static GameObject Enemy(_K.enEnemyTypeNo type, int wave, int inWave, float x, float z, bool numbered = true)
	{
		ePlayBaseDt baseDt = Resources.Load<ePlayBaseDt>("ePlayBaseDt");
		// Enemy type numbers start at 1, and the arrays of ePlayBaseDt and AnimeNames start at 0.
		int e = (int)type - 1;
		// For instance, the second enemy of wave 2 is named enemyObjName[e] followed by "_2_2".
		string name = baseDt.enemyObjName[e] + (numbered ? "_" + wave + "_" + inWave : "");
		GameObject go = EnemyObject("Char/EnemyPrefabs/" + name + "/" + baseDt.enemyObjChildName[e], type);
		go.transform.position = new Vector3(x, 24f, z);
		EnemyStatus st = go.GetComponent<EnemyStatus>();
		st.areaNo = wave;
		st.areaInNo = inWave;
		// Assumes the far-position values run on consecutively: wave 1 gives efp_Type1, and wave 3
		// gives two past it.
		st.farPos = _K.enFarPosType.efp_Type1 + (wave - 1);
		return go;
	}

	// An enemy character object: its placement, its sprites (as long as its animation table) and scripts.
	static GameObject EnemyObject(string path, _K.enEnemyTypeNo type)
	{
		// Type 1 gives AnimeDt_Enemy01Wil, and type 19 gives AnimeDt_Enemy19Ex01.
		Type anime = typeof(AnimeDt_Base).Assembly.GetType("AnimeDt_Enemy" + ((int)type).ToString("00") + AnimeNames[(int)type - 1]);
		GameObject go = Obj(path, typeof(EnemyStatus), typeof(SpriteRenderer), anime, typeof(SpriteColorFX.SpriteColorRampMask));
		Base01Enemy enm = (Base01Enemy)go.AddComponent(typeof(Base01Enemy));
		enm.enemyTypeNo = type;
		AnimeDt_Base table = (AnimeDt_Base)go.GetComponent(anime);
		foreach (KeyValuePair<string, string> s in EnemySprites)
		{
			int[,] pr = null;
			int loop = 0;
			// Keys beginning with "eam_" are action states (enActMv), and the rest are damage
			// states (enActDm). The table fills pr.
			if (s.Key.StartsWith("eam_")) table.NewAnimeMvDt((_K.enActMv)Enum.Parse(typeof(_K.enActMv), s.Key), ref pr, ref loop);
			else table.NewAnimeDmDt((_K.enActDm)Enum.Parse(typeof(_K.enActDm), s.Key), ref pr, ref loop);
			FieldInfo f = typeof(Base01Enemy).GetField(s.Value);
			Sprite[] old = (Sprite[])f.GetValue(enm);
			// Both eam_grasp and ead_grasp fill "grasp", so Math.Max keeps the longer array rather
			// than shrinking it. A table of 5 rows with no array yet gives 4 sprites.
			int n = Math.Max(pr.GetLength(0) - 1, old == null ? 0 : old.Length);	// the table's closing cell has no sprite
			f.SetValue(enm, Blank(s.Value, n));
		}
		return go;
	}

	static readonly string[] AnimeNames = {
		"Wil", "Row", "Ldn", "Ldm", "Abo", "Jff", "Brn", "Chn", "Msn", "Cdy", "Jak", "Csy", "Snn", "Asd", "Ymz", "Sen", "Aym", "Kdn",
		"Ex01", "Ex02", "Ex03", "Ex04", "Ex05", "Ex06", "Ex07", "Ex08", "Ex09", "Ex10", "Ex11", "Ex12" };

	// Base01Enemy's sprite arrays and the action or damage state each shows (Base01Enemy.AnimeHit.cs).
	static readonly Dictionary<string, string> EnemySprites = new Dictionary<string, string> {
		{ "eam_normal", "idle" }, { "eam_walk", "run" }, { "eam_jump", "jump" }, { "eam_crouch", "crouch" }, { "eam_punchA", "punchA" },
		{ "eam_punchB", "punchB" }, { "eam_kick", "kick" }, { "eam_ladder", "ladder" }, { "eam_jkick", "jkick" }, { "eam_headbutt", "headbutt" },
		{ "eam_elbow", "elbow" }, { "eam_sobut", "sobut" }, { "eam_grpAtkA", "grpAtkA" }, { "eam_grpThrow", "grpThrow" }, { "eam_grpAtkB", "grpAtkB" },
		{ "eam_grpUKick", "grpUKick" }, { "eam_grasp", "grasp" }, { "eam_itmDefV", "itmDefV" }, { "eam_itmDefH", "itmDefH" },
		{ "eam_itmDefL", "itmDefL" }, { "eam_carryNormal", "carryNormal" }, { "eam_carryWalk", "carryWalk" }, { "eam_tensatu", "tensatu" },
		{ "eam_ryubi", "ryubi" }, { "eam_bakuma", "bakuma" }, { "eam_finA", "finA" }, { "eam_finB", "finB" },
		{ "ead_dam1_f", "hitBackA" }, { "ead_dam2_f", "hitBackB" }, { "ead_groggy", "groggy" }, { "ead_fly1_f", "flyF" }, { "ead_fly1_b", "flyB" },
		{ "ead_down", "down" }, { "ead_awake", "awake" }, { "ead_death", "dead" }, { "ead_off", "off" }, { "ead_downB", "downB" },
		{ "ead_grasp", "grasp" }, { "ead_grpDmA", "grpedDmA" }, { "ead_grpDmB", "grpedDmB" }, { "ead_grpUKick", "grpedUKick" },
		{ "ead_grpThrow", "grpedThrow" }, { "ead_grpFlyA", "grpedFlyA" }, { "ead_grpFlyB", "grpedFlyB" }, { "ead_graspPr", "graspedPr" },
		{ "ead_grpDmC", "grpedDmC" }, { "ead_grpDmD", "grpedDmD" }, { "ead_grpDmE", "grpedDmE" }, { "ead_grpDmF", "grpedDmF" } };

	// An item lying on the stage.
	static GameObject Item(_K.enItemName type, float x, float z)
	{
		// made.Count makes each item's path unique, so two items of one kind never share an
		// object.
		GameObject go = ItemObject(Obj("Items/" + type + "_" + made.Count), type);
		go.transform.position = new Vector3(x, 24f, z);
		return go;
	}

	// An item object: its kind, hit rectangles, how it flies when thrown (dots a frame: knives and stars fly
	// straight, the rest are lobbed and bounce once) and blank sprites (a bomb's blast shows the tenth).
	static GameObject ItemObject(GameObject go, _K.enItemName type)
	{
		Obj(go, typeof(SpriteRenderer), typeof(Base02Item));
		Base02Item item = go.GetComponent<Base02Item>();
		item.itemTypeNo = type;
		// The hit rectangle is 16 dots wide, centred on the item's x (from -8 to +8), and 8 deep.
		item.coRectX = -8; item.coRectY = 0; item.coRectW = 16; item.coRectH = 8;
		item.atkRect = new Rect(0f, 0f, 16f, 8f);
		bool straight_f = type == _K.enItemName.ein_S_Knife || type == _K.enItemName.ein_S_Boomerang || type == _K.enItemName.ein_C_Knife
			|| type == _K.enItemName.ein_C_Shuriken || type == _K.enItemName.ein_C_Aura;
		item.itemThrowPr = straight_f ? new Base02Item.ItemThrowProp { spdX = 4f }
			: new Base02Item.ItemThrowProp { boundTs = 1, spdX = 3f, spdY = 2f, grvY = 11.75f, bound_cef = 0.5f, boundInitVy = 6f, reflect_cef = 0.5f };
		// There are ten entries, because index 9 (the blast's) must exist.
		item.spriteDt = new Base02Item.SpriteData[10];
		for (int i = 0; i < item.spriteDt.Length; i++) item.spriteDt[i] = new Base02Item.SpriteData { sprite = new Sprite(type + "_" + i), centerX = 8, bottom = 14 };
		return go;
	}

	// The object at path (its parents made as needed) with the components not already on it.
	public static GameObject Obj(string path, params Type[] components)
	{
		GameObject go;
		if (!made.TryGetValue(path, out go))
		{
			int slash = path.LastIndexOf('/');
			go = new GameObject(path.Substring(slash + 1));
			// A slash at index 0 or none means no parent. Parents are made bare, without
			// components, and the child keeps its local position.
			if (slash > 0) go.transform.SetParent(Obj(path.Substring(0, slash)).transform, false);
			made[path] = go;
		}
		return Obj(go, components);
	}

	static GameObject Obj(GameObject go, params Type[] components)
	{
		foreach (Type t in components)
		{
			// Adding only what is missing lets later calls on one path add components without
			// duplicates.
			if (go.GetComponent(t) == null) go.AddComponent(t);
		}
		return go;
	}

	// A field the scene sets in the Inspector (serialized private fields included).
	public static void Set(object target, string field, object value)
	{
		// GetField returns null for a wrong name, and SetValue then throws. Private fields
		// declared on a base class are not found this way.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	// A field's value, private ones included (the printout's and the tests' reads of the game's state).
	public static object Field(object o, string field)
	{
		return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
	}

	static Sprite[] Blank(string name, int n)
	{
		Sprite[] sprites = new Sprite[n];
		for (int i = 0; i < n; i++) sprites[i] = new Sprite(name + "_" + i);
		return sprites;
	}
}
