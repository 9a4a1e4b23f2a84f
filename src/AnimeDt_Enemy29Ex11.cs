/*
 * Plain base behaviour, with no palette, so GetPalDt returns early.
 */
using UnityEngine;

public class AnimeDt_Enemy29Ex11 : AnimeDt_Base {
}
