/*
 * No overrides: the base animation applies, and GetPalDt leaves colours untouched.
 */
using UnityEngine;

public class AnimeDt_Enemy13Snn : AnimeDt_Base {
}
