/*
 * Checks update readiness after refreshing player data, and stores a sprite renderer placed beside
 * this object.
 */
using UnityEngine;

public partial class Base00Player : MonoBehaviour {

    public bool CheckUpdateReady() {
        SetPlayerDtFromPlayerType();

        if (refObj.IsFinishFlag(personNo)) return false;
        return true;

    }

    public void SetSprtPlayerNo(SpriteRenderer sr) {
        this.sprtPlayerNo = sr;
        // Parenting to this object's parent makes the sprite a sibling, so it does not inherit
        // this object's transform changes.
        this.sprtPlayerNo.transform.parent = this.transform.parent as Transform;
    }

}
