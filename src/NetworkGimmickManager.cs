/*
 * Keeps a list of StGmkAnm stage gimmicks and advances them only when a caller invokes
 * ManualUpdate, not through Unity's own per-frame update. SearchGimmickList fills the list once
 * per scene from children of the object named "Stage", and AddGimmick appends objects spawned
 * later. ChangeSceneDestroy must run at each scene start so the next search can fill the list
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

public class NetworkGimmickManager : MonoBehaviour
{
    private bool nextSceneLoad = false;
    public List<StGmkAnm> m_stageGimmickList;

    /// <summary>
    /// Reseeds the global UnityEngine.Random state, so every later Random call anywhere follows
    /// this seed.
    /// </summary>
    public void SetSeed(int seed) {
        Random.InitState(seed);
    }

    void Awake(){
        m_stageGimmickList = new List<StGmkAnm>();
    }
    
    /** ----------------------------------------------------------------------------------------
	 * 各シーン開始
	 */
	public void ChangeSceneDestroy(){
        m_stageGimmickList = new List<StGmkAnm>();
        nextSceneLoad = false;
	}
    public void SearchGimmickList()
    {
        // The flag makes the search run once; later calls do nothing until ChangeSceneDestroy
        // clears it.
        if (!nextSceneLoad){
            if(GameObject.Find("Stage") != null){
                // AddRange appends without clearing, so gimmicks added earlier through AddGimmick
                // stay in the list.
                m_stageGimmickList.AddRange(GameObject.Find("Stage").GetComponentsInChildren<StGmkAnm>());
                if(m_stageGimmickList !=null){
                    foreach(var gimmick in m_stageGimmickList)
                    {
                        if(gimmick!=null)
                        {
                            Debug.Log("SR_G_UP");
                        }
                    }
                }
                nextSceneLoad = true;
            }
        }
    }
    public void AddGimmick(GameObject newGimmick){
		if (newGimmick.GetComponent<StGmkAnm>()!= null){
			m_stageGimmickList.Add( newGimmick.GetComponent<StGmkAnm>() );
		}
	}

    public void ManualUpdate()
    {
        if(m_stageGimmickList !=null){
            // Destroyed Unity objects compare equal to null, so they are skipped here but never
            // removed from the list.
            foreach(var gimmick in m_stageGimmickList)
            {
                if(gimmick!=null)
                {
                    gimmick.ManualUpdate();
                }
            }
        }  
        
    }

    
}
