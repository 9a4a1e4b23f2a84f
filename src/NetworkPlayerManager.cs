/*
 * Holds the two stage players and the enemy components under them, found by GameObject name once
 * per scene, and drives their updates when the caller asks rather than from Unity's frame loop.
 * SearchPlayerList fills the arrays and sets a flag so later calls do nothing until
 * ChangeSceneDestroy replaces the arrays and clears the flag. ManualUpdate,
 * CheckPlayersUpdateReady and RunDbgCommand then work only on the slots that are filled.
 */
using UnityEngine;

public class NetworkPlayerManager : MonoBehaviour {

    /// <summary>
    /// Set once SearchPlayerList has filled the arrays, blocking repeated lookups until
    /// ChangeSceneDestroy clears it.
    /// </summary>
    bool nextSceneLoad = false;

    //ステージ上のプレイヤー
    public Base00Player[] m_stagePlayers;
    public Base01Enemy[] m_stageEnemys;

    private AIMain m_ai;

    public void SetSeed(int seed)
    {
        // Reseeds Unity's global generator, so later UnityEngine.Random draws repeat the same
        // sequence for the same seed.
        UnityEngine.Random.InitState(seed);
    }

    void Awake()
    {
        // Two slots each: index 0 is filled from PlayerSprite and index 1 from PlayerSprite2 by
        // SearchPlayerList.
        m_stagePlayers = new Base00Player[2];
        m_stageEnemys = new Base01Enemy[2];
    }

    public void ChangeSceneDestroy()
    {
        m_stagePlayers = new Base00Player[2];
        m_stageEnemys = new Base01Enemy[2];
        nextSceneLoad = false;
    }

    public bool ExistPlayers()
    {
        if (m_stagePlayers != null)
            foreach (var player in m_stagePlayers)
                if (player != null)
                    return true;
        return false;
    }


    public bool CheckPlayersUpdateReady()
    {
        // With no filled slot the result is true; otherwise the first filled player that is not
        // ready makes it false.
        if (m_stagePlayers != null)
            foreach (var player in m_stagePlayers)
                if (player != null)
                    if (!player.CheckUpdateReady())
                    {
                        return false;
                    }
        return true;
    }


    
    /// <summary> 
    /// プレイヤーリストの作成
    /// </summary>
    public void SearchPlayerList()
    {
        // Runs only while the lists have not been built since the last ChangeSceneDestroy and the
        // first player object exists in the scene.
        if(!nextSceneLoad && GameObject.Find("PlayerSprite")!=null)
        {
            m_stagePlayers[0] = GameObject.Find("PlayerSprite").GetComponent<Base00Player>();
            m_stagePlayers[1] = GameObject.Find("PlayerSprite2").GetComponent<Base00Player>();

            // An enemy slot is written only when a Base01Enemy exists under that player, otherwise
            // it keeps its earlier value.
            if(m_stagePlayers[0].GetComponentInChildren<Base01Enemy>()!=null)
                m_stageEnemys[0] = m_stagePlayers[0].GetComponentInChildren<Base01Enemy>();

             if (m_stagePlayers[1].GetComponentInChildren<Base01Enemy>() != null)
                 m_stageEnemys[1] = m_stagePlayers[1].GetComponentInChildren<Base01Enemy>();

            if (m_stagePlayers != null)
            foreach (var player in m_stagePlayers)
                if (player != null)
                {
                    Debug.Log("SR_P_UP");
                }

            nextSceneLoad = true;
        }
    }
    /// <summary>
    /// ネットワークマネージャによる任意タイミングでの更新
    /// </summary>
    public void ManualUpdate()
    {
        
        string playerState = string.Empty;
        if (m_stagePlayers != null)
                foreach (var player in m_stagePlayers)
                    if (player != null)
                    {
                        // Players are updated in slot order, so 1P always steps before 2P within
                        // one call.
                        player.ManualUpdate();
                        playerState += player.GetPlayerStateLog();
                    }
    }
    /// <summary> 
    /// デバッグ用プレイヤー操作
    /// </summary>
    public void RunDbgCommand(string dbgMsg)
    {
        if (m_stagePlayers != null)
            foreach (var player in m_stagePlayers)
                if (player != null)
                {
                    // The break means only the first filled slot receives the debug message.
                    player.SetOnlineDebugMsg(dbgMsg);
                    break;
                }
    }
}
