/*
 * Per-skill cooldown: resetcd starts it at maxTime, update counts it down by frame time to 0, and
 * recoverRate reports progress.
 */
using UnityEngine;

public class skillcd
{
    public int skillId;
    public float maxTime;
    public float cdTime;
    public skillcd(int id, float max, float cd)
    {
        skillId = id;
        maxTime = max;
        cdTime = cd;
    }
    public void resetcd()
    {
        cdTime = maxTime;
    }

    public void update()
    {
        if (cdTime > 0)
        {
            cdTime = Mathf.Max(0, cdTime - Time.deltaTime);
        }
    }

    /// <summary>
    /// maxTime 10 with 2.5 left gives 0.75; a finished cooldown or maxTime 0 gives 1.
    /// </summary>
    public float recoverRate()
    {
        if (cdTime == 0 || maxTime == 0)
            return 1;

        return 1 - (cdTime / maxTime);
    }

}
