/*
 * Keeps a list of the stage's enemies and their AI and advances them only when ManualUpdate is
 * called with a frame count, not through Unity's own update. SearchEnemyList fills the list once
 * per scene, after both the "EnemyPrefabs" and "AIMain" objects exist. ChangeSceneDestroy clears
 * that state so the next scene is searched again. SetSeed seeds UnityEngine.Random, so enemy
 * behaviour using it repeats for the same seed.
 */
using System.Collections.Generic;
using UnityEngine;

public class NetworkEnemyManager : MonoBehaviour {

    /// <summary>
    /// シーンがロードされたか
    /// </summary>
    private bool nextSceneLoad = false;

    /// <summary>
    /// ステージに存在している敵のリスト
    /// </summary>
    public List<Base01Enemy> m_stageEnemyList;

    /// <summary>
    /// 敵全体の思考ルーチン
    /// </summary>
    private AIMain m_ai;

    /// <summary>
    /// 乱数の初期化
    /// </summary>
    public void SetSeed(int seed) {
        // Reseeds Unity's global generator, which affects every caller of UnityEngine.Random, not
        // just enemies.
        Random.InitState(seed);
    }

    private void Awake() {
        m_stageEnemyList = new List<Base01Enemy>();
    }

    public void ChangeSceneDestroy() {
        m_ai = null;
        m_stageEnemyList = new List<Base01Enemy>();
        nextSceneLoad = false;
    }

    public void SearchEnemyList() {
        if (m_stageEnemyList == null) {
            m_stageEnemyList = new List<Base01Enemy>();
        }
        //シーンが読み込まれた
        if (nextSceneLoad == false) {
            //ステージ上の敵を探す
            if (GameObject.Find("EnemyPrefabs") != null && GameObject.Find("AIMain") != null) {
                m_stageEnemyList.AddRange(GameObject.Find("EnemyPrefabs").GetComponentsInChildren<Base01Enemy>());
                m_ai = GameObject.Find("AIMain").GetComponent<AIMain>();
                if (m_stageEnemyList != null) {
                    foreach (var em in m_stageEnemyList) {
                        if (em != null) {
                            Debug.Log("SEARCH_ENEMY NAME = " + em.name);
                        }
                    }
                }
                nextSceneLoad = true;
            }
        }
    }

    /// <summary>
    /// 毎フレーム、敵の更新処理を回す
    /// </summary>
    public void ManualUpdate(byte framecount) {
        if (m_ai != null) {
            // The AI runs before the individual enemies in each step.
            m_ai.ManualUpdate(framecount);
        }

        string log = SingletonMonoBehaviour<InputReceiver>.Instance.frameCount + "\n";

        if (m_stageEnemyList != null) {
            int i = 0;
            int d = -1;
            foreach (var em in m_stageEnemyList) {
                if (em != null) {
                    em.ManualUpdate();
                    log += em.name+"POS = " + em.transform.localPosition + "STATE = "+ em.stateEnmActMv +"\n";
                }else {
                    // Only the last destroyed enemy's index is kept, so one null entry is removed
                    // per call. Several destroyed enemies are cleared over several calls.
                    d = i;
                }
                i++;
            }
            if(d >= 0) {
                m_stageEnemyList.RemoveAt(d);
            }

        }
    }
}
