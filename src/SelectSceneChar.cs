public class SelectSceneChar {
}
