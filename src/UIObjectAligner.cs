/*
 * Each frame, places this object just right of a target UILabel's text, based on its relative
 * width and font size.
 */
using UnityEngine;

public class UIObjectAligner : MonoBehaviour
{
    public GameObject objTarget;

    void Start()
    {
    }

    void Update()
    {
        if (null == objTarget) return;

        Vector3 vPosition = gameObject.transform.localPosition;
        Vector2 vSize = objTarget.GetComponent<UILabel>().relativeSize;
        int iSize = objTarget.GetComponent<UILabel>().font.size;
        float fSize=vSize.x * iSize;
        // iSize / 5 is integer division. For example, width 3.5 at size 24 gives 84 + 4, so x is
        // the target's x plus 88.
        vPosition.x = objTarget.transform.localPosition.x + fSize + (iSize / 5);
        gameObject.transform.localPosition = vPosition;
    }

}
