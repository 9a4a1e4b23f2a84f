/*
 * Scene-wide singleton holding the 2P character's animation frames as public sprite arrays, one
 * array per motion, assigned in the Inspector and read elsewhere. Its lifecycle methods are empty,
 * so the component does nothing at runtime but keep these references.
 */
using UnityEngine;

public class Player2PSprite : SingletonMonoBehaviour<Player2PSprite> {

    /// <summary>
    /// Basic movement frames: running, jumping, standing and crouching.
    /// </summary>
    public Sprite[] run;       // RUN:走る
    public Sprite[] jump;      // JUMP:ジャンプ
    public Sprite[] idle;
    public Sprite[] crouch;     //しゃがみ

    /// <summary>
    /// Attack frame sets; each name is one move, through spinhead.
    /// </summary>
    public Sprite[] punchA;
    public Sprite[] punchB;
    public Sprite[] kick;
    public Sprite[] ryubi;
    public Sprite[] bakuma;
    public Sprite[] tensatu;

    public Sprite[] ladder;
    public Sprite[] jkick;
    public Sprite[] headbutt;
    public Sprite[] elbow;
    public Sprite[] sobut;
    public Sprite[] spinhead;   //攻撃11

    public Sprite[] finA;
    public Sprite[] finB;
    public Sprite[] finSp1; //フィニッシュ
    public Sprite[] finSp2;



    /// <summary>
    /// Frames for when this character holds an opponent: grab, punches, kick, throw and grpPr.
    /// </summary>
    public Sprite[] grasp;      //掴みモーション
    public Sprite[] grpAtkA;    //掴んでるときの殴り
    public Sprite[] grpAtkB;    //２つ
    public Sprite[] grpUKick;     //掴んでるときの蹴り
    public Sprite[] grpThrow;   //掴んでるときの投げ
    public Sprite[] grpPr;




    public Sprite[] itmDefV;
    public Sprite[] itmDefH;
    public Sprite[] itmDefL;

    public Sprite[] carryNormal;
    public Sprite[] carryWalk;



    public Sprite[] hitBackA;   //のけぞり２つ
    public Sprite[] hitBackB;
    public Sprite[] groggy;     //気絶
    public Sprite[] flyF;   //飛び？
    public Sprite[] flyB;

    public Sprite[] down;   //おおたおれ
    public Sprite[] awake; //目をさますモーション
    public Sprite[] deadBlink;  //残機ぴこる
    public Sprite[] dead;   //自分の死ぬ瞬間
    public Sprite[] downB;  //よこにきりもみして自分の死ぬ瞬間

    /// <summary>
    /// Frames for being held, paired by name with the holding group above: grpAtk with grpedDm,
    /// grpUKick with grpedUKick, grpThrow with grpedThrow, grpPr with graspedPr.
    /// </summary>
    public Sprite[] grasped;        //掴まれた
    public Sprite[] grpedDmA;       //掴まれたときの攻撃を食らう
    public Sprite[] grpedDmB;       //２つ
    public Sprite[] grpedUKick;     //掴まれたときの蹴り
    public Sprite[] grpedThrow;     //掴まれたときの投げ
    public Sprite[] grpedFlyA;      //掴まれたときのきりもみ
    public Sprite[] grpedFlyB;      //主に余裕ホールドから投げられた時等??
    public Sprite[] grpedCnlFt;     //フェイントで上に避ける
    public Sprite[] graspedPr;      //プロレス

    // Use this for initialization
    void Awake()
    {
    }

    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }

}
