/*
 * One-shot countdown: SetTimer arms it, Update adds frame time while armed, and CheckTimer reports
 * expiry once, then disarms and zeroes itself so SetTimer can arm it again. ClearTimer cancels
 * without reporting.
 */
using UnityEngine;

public class NetworkSessionTimer : MonoBehaviour {

    [SerializeField]
    float elapsed_time;
    float timeLimit = 0;
    bool setTimer;
    void Awake()
    {
        elapsed_time = 0;
        timeLimit = 0;
        setTimer = false;
    }

    public bool SetTimer(float limit)
    {
        // An armed timer is never restarted; false tells the caller the new limit was ignored.
        if(setTimer)
        {
            return false;
        }

        timeLimit = limit;
        elapsed_time = 0;
        setTimer = true;
        return true;
    }

    void Update()
    {
        if(setTimer)
        {
            elapsed_time += Time.deltaTime;
        }
    }

    public bool CheckTimer()
    {

        if(setTimer)
        {
            // Strictly greater, so a limit of 0 expires on the first check after any positive
            // frame time.
            if(elapsed_time > timeLimit)
            {
                setTimer = false;
                timeLimit = 0;
                elapsed_time = 0;
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public void ClearTimer()
    {
        elapsed_time = 0;
        timeLimit = 0;
        setTimer = false;
    }
}
