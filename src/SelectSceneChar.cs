// キャラクター選択画面の顔の並び（4段×5列）
public class SelectSceneChar {
	public const int WIDTH_OF_PLAYABLE_FACE = 4;	// 段
	public const int HEIGHT_OF_PLAYABLE_FACE = 5;	// 列
}
