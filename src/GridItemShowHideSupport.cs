/*
 * Shows or hides nodeDynamicHide depending on whether the item's summed local position, taken up
 * to the first UIAnchor ancestor, lies inside the active rectangle. It can also shrink nodes as
 * the item moves past an inner rectangle. The first time the node is shown, every component on
 * this object that implements Listener gets Initialize called once. Start makes the first check so
 * the node begins in the right state, and LateUpdate repeats the check every frame after Update
 * has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class GridItemShowHideSupport : MonoBehaviour
{

    /// <summary>
    /// Implemented by components on the same GameObject that are set up only when the item is first
    /// shown.
    /// </summary>
    public interface Listener
    {
        void Initialize();
    }

    [SerializeField]
    private GameObject nodeDynamicHide;
    [SerializeField]
    private GameObject[] nodeScaleEffected;
    [SerializeField]
    private bool useScale = false;

    private List<Transform> references = new List<Transform>();

    [SerializeField]
    private Vector3 maxActive = new Vector3(640, 400);
    [SerializeField]
    private Vector3 minActive = new Vector3(-640, -400);

    /// <summary>
    /// Inner rectangle for scaling. Inside it, nodes keep scaleNormal; past one side, they blend
    /// toward scaleHiding over scaleLimit units.
    /// </summary>
    [SerializeField]
    private Vector3 maxScale = new Vector3(640, 200);
    [SerializeField]
    private Vector3 minScale = new Vector3(-640, -200);
    [SerializeField]
    private float scaleLimit = 400;

    [SerializeField]
    private Vector3 scaleNormal = new Vector3(1f, 1f, 1f);
    [SerializeField]
    private Vector3 scaleHiding = new Vector3(1f, 1f, 1f);

    /// <summary>
    /// Stays true until tryShow first reaches the listener step, which limits Initialize to one
    /// call per component.
    /// </summary>
    private bool firstActivate = true;
    public Vector3 MaxActive
    {
        get { return maxActive; }
    }

    public Vector3 MinActive
    {
        get { return minActive; }
    }

    // Use this for initialization
    void Start()
    {
        for (var t = transform; t != null; t = t.parent)
        {
            references.Add(t);

            var anchor = t.GetComponent<UIAnchor>();

            if (anchor != null)
            {
                break;
            }
        }

        var position = getPanelPosition();

        if (checkOutOfView(position))
        {
            tryHide();
            return;
        }

        tryShow();
    }

    private Vector3 getPanelPosition()
    {
        var position = Vector3.zero;

        foreach (var t in references)
        {
            position += t.transform.localPosition;
        }

        return position;
    }

    /// <summary>
    /// Only the point itself is tested; no extent is added.
    /// </summary>
    private bool checkOutOfView(Vector3 position)
    {
        if (position.y < minActive.y ||
            position.y > maxActive.y ||
            position.x < minActive.x ||
            position.x > maxActive.x)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Writes the scale to nodeDynamicHide and to each entry of nodeScaleEffected, skipping any
    /// node whose scale is already equal.
    /// </summary>
    void setScales(Vector3 newScale)
    {
        if (nodeDynamicHide != null && nodeDynamicHide.transform.localScale != newScale)
            nodeDynamicHide.transform.localScale = newScale;

        foreach (var node in nodeScaleEffected)
        {
            if (node.transform.localScale != newScale)
                node.transform.localScale = newScale;
        }
    }

    private void tryHide()
    {
        // Acts only while the node is active, so frames spent out of view after the first make no
        // calls.
        if (nodeDynamicHide != null && nodeDynamicHide.activeSelf)
        {
            NGUITools.SetActive(nodeDynamicHide, false);
            nodeDynamicHide.SetActive(false);
        }
    }

    private void tryShow()
    {
        if (nodeDynamicHide == null)
        {
            return;
        }

        if (!nodeDynamicHide.activeSelf)
         {
            nodeDynamicHide.SetActive(true);
        }

        if (!firstActivate)
        {
            return;
        }

        firstActivate = false;

        // Fetches every component on this object by the Listener type. The cast check logs an
        // error and skips any result that is not a Listener.
        Component[] comp = transform.GetComponents(typeof(Listener));

        foreach (var ctp in comp)
        {
            Listener l = ctp as Listener;

            if (l == null)
            {
                Debug.LogError("BBBBB");
                continue;
            }

            l.Initialize();
        }
    }

    private void LateUpdate()
    {
        var position = getPanelPosition();

        if (checkOutOfView(position))
        {
            tryHide();
            return;
        }

        tryShow();

        // Scaling is off by default. When it is on, only the first side found past the inner
        // rectangle is used, checked in this order: y below, y above, x left, x right.
        if (!useScale)
        {
            return;
        }

        if (position.y < minScale.y)
        {
            // Example: with minScale.y at -200, position.y at -400 and scaleLimit at 400, t is
            // 0.5, halfway between scaleNormal and scaleHiding. At -600 or lower, t clamps to 1.
            var newScale = Vector3.Lerp(scaleNormal, scaleHiding, Mathf.Clamp01((minScale.y - position.y) / scaleLimit));

            setScales(newScale);
        }
        else if (position.y > maxScale.y)
        {
            var newScale = Vector3.Lerp(scaleNormal, scaleHiding, Mathf.Clamp01((position.y - maxScale.y) / scaleLimit));

            setScales(newScale);
        }
        else  if (position.x < minScale.x)
        {
            var newScale = Vector3.Lerp(scaleNormal, scaleHiding, Mathf.Clamp01((minScale.x - position.x) / scaleLimit));

            setScales(newScale);
        }
        else if (position.x > maxScale.x)
        {
            var newScale = Vector3.Lerp(scaleNormal, scaleHiding, Mathf.Clamp01((position.x - maxScale.x) / scaleLimit));

            setScales(newScale);
        }
        else
        {
            setScales(scaleNormal);
        }
    }
}
