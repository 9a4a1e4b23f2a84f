/*
 * Inherits every table unchanged and supplies no palettes.
 */
using UnityEngine;

public class AnimeDt_Enemy30Ex12 : AnimeDt_Base {
}
