/*
 * No overrides: base animation applies, and there is no recolouring.
 */
using UnityEngine;

public class AnimeDt_Enemy27Ex09 : AnimeDt_Base {
}
