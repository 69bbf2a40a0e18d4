/*
 * Plays the position tweens of the cloud pieces under Cloud_Top and Cloud_Bottom when MoveStart is
 * called. OnFinished hides both groups and sets IsFinished, which other code can poll to know the
 * clouds are done.
 */
using UnityEngine;

public class UIPanel_Cloud : MonoBehaviour
{
    public GameObject Cloud_Top;
    public GameObject Cloud_Bottom;

    bool isFinished = false;
    /// <summary>
    /// Start resets this to false, and it becomes true only in OnFinished.
    /// </summary>
    public bool IsFinished { get { return isFinished; } }

	void Start()
    {
        isFinished = false;
	}
	
	void Update()
    {
	}

    void OnFinished()
    {
        Cloud_Top.SetActive(false);
        Cloud_Bottom.SetActive(false);
        isFinished = true;
    }

    public void MoveStart()
    {
        int childCount = Cloud_Top.transform.childCount;
        if (childCount > 0)
        {
            for (int i = 0; i < childCount; ++i)
            {
                Transform child = Cloud_Top.transform.GetChild(i);
                // Every child of both groups must carry a TweenPosition; each one is played
                // forward.
                child.gameObject.GetComponent<TweenPosition>().Play(true);
            }
        }

        childCount = Cloud_Bottom.transform.childCount;
        if (childCount > 0)
        {
            for (int i = 0; i < childCount; ++i)
            {
                Transform child = Cloud_Bottom.transform.GetChild(i);
                child.gameObject.GetComponent<TweenPosition>().Play(true);
            }
        }
    }
}
