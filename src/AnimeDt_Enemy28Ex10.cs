/*
 * Everything comes from the base class; there are no palettes.
 */
using UnityEngine;

public class AnimeDt_Enemy28Ex10 : AnimeDt_Base {
}
