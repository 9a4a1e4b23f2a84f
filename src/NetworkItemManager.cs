/*
 * Keeps a list of Base02Item stage items and advances each one when a caller invokes ManualUpdate.
 * Each call also drops one destroyed entry. ChangeSceneDestroy resets the list at each scene
 * start.
 */
using System.Collections.Generic;
using UnityEngine;

public class NetworkItemManager : MonoBehaviour
{
    private bool nextSceneLoad = false;
    public List<Base02Item> m_stageItemList;

    public void SetSeed(int seed) {
        Random.InitState(seed);
    }

    void Awake(){
        m_stageItemList = new List<Base02Item>();
    }

	/** ----------------------------------------------------------------------------------------
	 * 各シーン開始
	 */
	public void ChangeSceneDestroy(){
        m_stageItemList = new List<Base02Item>();
        nextSceneLoad = false;
	}

    public void ManualUpdate()
    {
        if(m_stageItemList !=null){
            int cnt = 0;
            // Only the last null index is kept, so one entry goes per call: with nulls at 0 and 2,
            // index 2 goes now and index 0 on the next call.
            int removeCnt = -1;
            foreach(var item in m_stageItemList)
            {
                if(item!=null)
                {
                    item.ManualUpdate();
                }
                else{
                    removeCnt = cnt;
                }
                cnt++;
            }
            // アイテムを削除
            if(removeCnt>=0){
                // Removal waits until after the loop because changing a List during foreach
                // throws.
                m_stageItemList.RemoveAt(removeCnt);
            }
        }  
        
    }

    public void AddItem(Base02Item newItem){

        if(newItem!=null){
            // Creates the list here if it is still null when an item is added.
            if(m_stageItemList == null){
                m_stageItemList = new List<Base02Item>();
            }
			m_stageItemList.Add( newItem.GetComponent<Base02Item>() );
		}

    }
}
