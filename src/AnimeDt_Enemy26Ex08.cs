/*
 * Uses the base tables unchanged and never recolours.
 */
using UnityEngine;

public class AnimeDt_Enemy26Ex08 : AnimeDt_Base {
}
