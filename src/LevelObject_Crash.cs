/*
 * Once activated totalActivateCount times, as compared against m_iActivateCount, hides its figure,
 * stops it blocking the grid, plays the crash effect, records one destroyed object and completes.
 */
using UnityEngine;

public class LevelObject_Crash : LevelObject
{
    public Figure   m_figureBody;

    public string crashFxInfoName;

    public override void Activate()
    {
        base.Activate();

        if (this.totalActivateCount <= m_iActivateCount)
        {
            if (null != m_figureBody)
            {
                m_figureBody.EnableGridBlocker(false);

                m_figureBody.show = false;

                m_figureBody.PlayFx(crashFxInfoName);

                // Adds the key on the first crash and increments it after that.
                if(EndLevel_Info.objectDestroyList.ContainsKey(1))
                {
                    // 1 : Crash destroy object id
                    EndLevel_Info.objectDestroyList[1]++;
                }
                else
                {
                    EndLevel_Info.objectDestroyList.Add(1, 1);
                }
            }

            OnComplete();
        }
    }
}
