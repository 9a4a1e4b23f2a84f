// The screens without a fight: logo, title, prologue, the cut-scene screens before and between the missions,
// the villa of mission 11 and the ending. Only the objects StageMng looks up (StageMng.SceneInit.cs SetSceneScreenObjects,
// InitSceneTitle; StageMng.PauseSceneScreen.cs SetSceneScreen).
using Konst;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The title screen is not in this list; it is registered on its own with Title.
	/// </summary>
	static readonly string[] Screens = {
		"Scene00-Logo", "Scene01-Prologue", "Scene01-Start", "Scene02-01to02", "Scene03-02to03", "Scene04-03to04", "Scene05-04to05",
		"Scene06-05to06", "Scene07-06to07", "Scene08-07to08", "Scene09-08to09", "Scene10-09to10", "Scene11-10to11", "SceneStage11-3",
		"Scene12-11to12", "Scene13-Ending" };

	static void RegisterScreens()
	{
		Engine.RegisterScene("Scene00-Title", delegate { Build(Title, false); });
		// Each delegate keeps its own screen name, since a foreach variable is fresh on every pass
		// in C# 5 and later; CutScene tells the screens apart only by that name.
		foreach (string screen in Screens) Engine.RegisterScene(screen, delegate { Build(delegate { CutScene(screen); }, false); });
	}

	// The sheet of pictures (SceneScreecObject) and the picture shown (Stage/SceneScreen), on every screen.
	static void Picture()
	{
		Obj("SceneScreecObject", typeof(SceneScreen));
		Obj("Stage/SceneScreen", typeof(SpriteRenderer));
	}

	static void Title()
	{
		Picture();
		LargeFont font = Obj("LanguageFont", typeof(SpriteRenderer), typeof(LargeFont)).GetComponent<LargeFont>();
		font.selectLanguage = Blank("language", (int)_K.enLanguageMode.elm_Max);
		foreach (string path in TitlePaths) Obj(path, typeof(SpriteRenderer));
		Obj("Stage/SpriteMenuPlayersSelect", typeof(SpriteSceneTitle));
	}

	static readonly string[] TitlePaths = {
		"Stage/Cursor", "Stage/PlayersSelect", "Stage/PlayersSelect/MenuPlayers/MenuPlayersSelect", "Stage/PlayersSelect/SoloPlayer/Player1Char",
		"Stage/PlayersSelect/MultiPlayers/Player1Char", "Stage/PlayersSelect/MultiPlayers/Player2Char", "Stage/MenuText",
		"Stage/MenuText/MenuRedText/RedStory/MenuRedStory", "Stage/MenuText/MenuRedText/RedSurvival/MenuRedSurvival",
		"Stage/MenuText/MenuRedText/RedOnline", "Stage/MenuText/GameExit", "Stage/MenuText/MenuSurvival", "Stage/LanguageCursor",
		"Stage/GameExitWindow/ExitCursor", "Stage/GameExitWindow/ExitConfirm", "Stage/GameExitWindow/ExitYes", "Stage/GameExitWindow/ExitNo" };

	// A cut-scene screen: the picture, "MISSION" and its number, the small and large words of the page;
	// the snatch of Marian (Scene05-04to05) and the villa (SceneStage11-3) have their actors.
	static void CutScene(string name)
	{
		Picture();
		Obj("LargeFontDt", typeof(LargeFontSprite));
		foreach (string path in ScreenPaths) Obj(path, typeof(SpriteRenderer));
		// Mission and MissionNo were just created as sprites through ScreenPaths, so the lookups
		// here find them; they start at zero scale.
		Obj("Stage/Mission").transform.localScale = Vector3.zero;		// shown as the screen goes to its stage
		Obj("Stage/MissionNo").transform.localScale = Vector3.zero;
		// These names must match the entries of Screens exactly; any other cut-scene screen gets
		// no actors.
		if (name == "Scene05-04to05")
		{
			Obj("Stage/SnatchScene/Wil_Mari", typeof(SpriteRenderer));
			Obj("Stage/SnatchScene/Fishes", typeof(SpriteRenderer));
		}
		if (name == "SceneStage11-3")
		{
			Obj("Stage/Char_Move_Player", typeof(SpriteRenderer));
			Obj("Stage/Char_Act_Casey", typeof(SpriteRenderer));
			Obj("Stage/FloorObjects/Floor_Act_Hole", typeof(SpriteRenderer));
		}
	}

	static readonly string[] ScreenPaths = { "Stage/Mission", "Stage/MissionNo", "Stage/SceneScreenLgSmall/SceneScreenLgSmallFont" };
}
