using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds cumulative weights; Dice returns the index of the weight whose bucket the roll falls into.
/// </summary>
public class DiceWeight {

    public DiceWeight() {

    }

    public void AddWeight(int i_iWeight) {

        // Zero or negative weights are ignored and take no index, so later indices shift down.
        if (0 >= i_iWeight) {
            return;
        }

        m_iMaxWeight += i_iWeight;
        m_listWeight.Add(m_iMaxWeight);
    }

    public int Dice() {

        int iResult = 0;
        // The upper bound is exclusive. With weights 3 and 2, the totals are 3 and 5, and a roll
        // of 0..4 gives index 0 for 0..2 and index 1 for 3..4.
        int iRandWeight = UnityEngine.Random.Range(0, m_iMaxWeight);

        foreach (int iWeight in m_listWeight) {

            if (iRandWeight < iWeight) {
                break;
            }

            // With no weights added, this returns 0.
            ++iResult;
        }

        return iResult;
    }

    private int m_iMaxWeight = 0;
    private List<int> m_listWeight = new List<int>();
}
