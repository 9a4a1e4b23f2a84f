/*
 * Uses the base tables unchanged and never recolours, having no palettes.
 */
using UnityEngine;

public class AnimeDt_Enemy12Csy : AnimeDt_Base {
}
