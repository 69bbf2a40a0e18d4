/*
 * Every half second, fills a UILabel with SystemValue fields and the last segment of the CDN path
 * folder, separated by spaces. If no label is assigned, it looks for one on its own GameObject.
 */
using UnityEngine;

public class VersionToUILabel : MonoBehaviour {

    public UILabel label;
    /// <summary>
    /// Starting at 1 means the first Update already passes the 0.5 threshold, so the label is
    /// written on the first frame.
    /// </summary>
    private float delaTime = 1f;
    private float activeTime = 0.5f;

    void Start()
    {

    }

    void Update()
    {

        delaTime += Time.deltaTime;
        if (delaTime < activeTime)
        {
            return;
        }
        delaTime = 0f;

        if (null == label)
        {
            label = this.gameObject.GetComponent<UILabel>();
            if (null == label)
            {
                return;
            }
        }

        string clientInfo = string.Empty;
        string[] tempStr = SystemValue.CDN_Pach_Folder.Split('/');
        if (tempStr.Length > 0)
        {
            // For example, "a/b" gives "b", while a path ending in '/' gives an empty segment.
            clientInfo = tempStr[tempStr.Length - 1];
        }
        string info = SystemValue.version + " " + clientInfo + " " + SystemValue.marketCalsaria + " " + SystemValue.build + " " + SystemValue.servicetype + " " + SystemValue.garenaserver;
        label.text = info;
    }
}
