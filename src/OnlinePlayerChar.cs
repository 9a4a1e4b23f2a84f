/*
 * Hooks the 1P and 2P sprites to the two stage players during networked play and hides them on
 * non-stage scenes. In Start, only when networking, it finds the referee and both players by name,
 * detaches this object and both sprites from their parents, and gives each sprite's SpriteRenderer
 * to its player. Update scales both sprites to zero whenever IsSceneScreen matches the loaded
 * scene or networking is off.
 */
using UnityEngine;
using System.Collections.Generic;

public class OnlinePlayerChar : MonoBehaviour
{

    RefereeObj refObj;
    Base00Player player1;
    Base00Player player2;

    [SerializeField]
    Transform tfSprt1P;
    [SerializeField]
    Transform tfSprt2P;
    Vector3 brinkPosition1P;
    Vector3 brinkPosition2P;

    // Use this for initialization
    void Start()
    {

        if (InputReceiver.Instance.isNetworking)
        {
            refObj = GameObject.Find("RefereeObject").GetComponent<RefereeObj>();
            player1 = GameObject.Find("PlayerSprite").GetComponent<Base00Player>();
            player2 = GameObject.Find("PlayerSprite2").GetComponent<Base00Player>();

            // 親子関係の解除
            transform.parent = null;
            tfSprt1P.parent = null;
            tfSprt2P.parent = null;
            // Detaching keeps the old parent's world scale in localScale, so both are set back to
            // one.
            tfSprt2P.localScale = tfSprt1P.localScale = Vector3.one;

            player1.SetSprtPlayerNo(tfSprt1P.GetComponent<SpriteRenderer>());
            player2.SetSprtPlayerNo(tfSprt2P.GetComponent<SpriteRenderer>());
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Zero scale hides the sprites while their objects stay active.
        if (IsSceneScreen() || !InputReceiver.Instance.isNetworking)
        {
            tfSprt1P.transform.localScale = Vector3.zero;
            tfSprt2P.transform.localScale = Vector3.zero;
        }
    }

    public bool IsSceneScreen()
    {
        bool isScene = false;

        // Matches exact scene names from Application.loadedLevelName; for example "VersusLobby"
        // gives true, while any unlisted name falls to default and gives false.
        switch (Application.loadedLevelName)
        {
            case "Scene00-Logo":
            case "Scene00-Title":
            case "Scene01-Prologue":
            case "Scene01-Start":
            case "Scene02-01to02":
            case "Scene03-02to03":
            case "Scene04-03to04":
            case "Scene05-04to05":
            case "Scene06-05to06":
            case "Scene07-06to07":
            case "Scene08-07to08":
            case "Scene09-08to09":
            case "Scene10-09to10":
            case "Scene11-10to11":
            case "SceneStage11-3":
            case "Scene12-11to12":
            case "Scene13-Ending":
                isScene = true;
                break;
            case "Duel00CharSelect":
                isScene = true;
                break;
            case "VersusLobby":
                isScene = true;
                break;
            default:
                break;
        }

        return isScene;
    }

    static Dictionary<string, int> cp;
}
