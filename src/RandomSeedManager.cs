/*
 * Keeps two separate random streams, a main seed and a survival seed, on top of Unity's single
 * global generator. Each draw reseeds UnityEngine.Random from the stored seed, takes one value and
 * stores Random.seed back, so the two streams do not disturb each other and the same start seed
 * repeats the same values in order.
 */
using UnityEngine;

public class RandomSeedManager : SingletonMonoBehaviour<RandomSeedManager> {



    public RandomSeedManager() { }

    private int m_seed;
    private int m_survivalSeed;

    int num;

    bool init_f;
    void Awake()
    {
        // Any second instance destroys its own object, so only the first manager survives scene
        // loads.
        if (this != SingletonMonoBehaviour<RandomSeedManager>.Instance)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);     //シーン遷移に伴う破壊防止
    }

    public void InitSeed(int seed)
    {
        m_seed = seed;
        // The survival seed comes only from the first InitSeed after start or End; later calls
        // reset just the main seed.
        if (init_f == false)
        {

            m_survivalSeed = seed;
            init_f = true;
        }
        UnityEngine.Random.InitState(m_seed);
        num = 0;
    }

    public void End()
    {

        init_f = false;
    }

    /// <summary>
    /// GetSeed returns the survival seed and Getseed the main seed; the names differ only in case.
    /// </summary>
    public int GetSeed()
    {
        return m_survivalSeed;
    }
    public int Getseed()
    {
        return m_seed;
    }

    public int getIntValue(int minRange, int maxRange,string CallObject)
    {
        UnityEngine.Random.InitState(m_seed);
        // In networked play each main-stream draw is logged with frame count, caller name and the
        // seed used.
        string write = "FRAMECOUNT = " + InputReceiver.Instance.frameCount + "\nSEED_USER = " + CallObject + "\nUPDATETIMESEED = " + m_seed + "\n";
        if (InputReceiver.Instance.isNetworking)
            NetworkManager.Instance.StackLog(write);
        // Integer Range excludes maxRange: (0, 3) yields 0, 1 or 2; the float overloads below
        // include both ends.
        int ret = UnityEngine.Random.Range(minRange, maxRange);
        m_seed = UnityEngine.Random.seed;
        num++;
        return ret;
    }
    public int getIntValueSurvival(int minRange, int maxRange)
    {
        UnityEngine.Random.InitState(m_survivalSeed);
        int ret = UnityEngine.Random.Range(minRange, maxRange);
        m_survivalSeed = UnityEngine.Random.seed;
        num++;
        return ret;
    }

    public float getFloatValue(float minRange, float maxRange)
    {
        UnityEngine.Random.InitState(m_seed);
        float ret = UnityEngine.Random.Range(minRange, maxRange);
        m_seed = UnityEngine.Random.seed;
        return ret;
    }

    public float getFloatValue()
    {
        UnityEngine.Random.InitState(m_seed);
        float ret = UnityEngine.Random.value;
        m_seed = UnityEngine.Random.seed;
        return ret;
    }
}
