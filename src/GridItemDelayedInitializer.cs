/*
 * Delays instantiating a grid item's prefab until the item's summed local position, widened by its
 * min and max extent, overlaps the active rectangle. Start collects the chain of transforms up to
 * the first ancestor with a UIAnchor and checks once. Update then keeps checking every frame until
 * the prefab has been created as a child. After that, the component disables itself and hands the
 * new object and the stored parameters to the callback. SetCallback has to supply a prefab before
 * Start runs, because a null prefab disables the component.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridItemDelayedInitializer : MonoBehaviour
{
    public delegate void InitializeCallback(GameObject newObject, object[] parameters);
    private InitializeCallback callback;
    private object[] parameters;

    public GameObject prefab
    {
        get;
        private set;
    }
    public Vector2 min
    {
        get;
        private set;
    }
    public Vector2 max
    {
        get;
        private set;
    }

    private bool initialized = false;

    [SerializeField]
    private Vector2 maxActive = new Vector3(640, 400);
    [SerializeField]
    private Vector2 minActive = new Vector3(-640, -400);

    private List<Transform> references = new List<Transform>();

    public void SetCallback(InitializeCallback callback, object[] parameters, GameObject prefab)
    {
        this.callback = callback;
        this.parameters = parameters;
        this.prefab = prefab;
    }

    public void SetActiveArea(Vector3 max, Vector3 min)
    {
        this.maxActive = new Vector2(max.x, max.y);
        this.minActive = new Vector2(min.x, min.y);
    }

    // Use this for initialization
    void Start()
    {
        if (prefab == null)
        {
            enabled = false;
            return;
        }

        // Collects this transform and its parents, up to and including the first one with a
        // UIAnchor, or up to the root if none has one.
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
            return;
        }

        createObject();
    }

    private void createObject()
    {
        if (prefab == null)
        {
            enabled = false;
            return;
        }

        var newObject = NGUITools.AddChild(this.gameObject, prefab);
        newObject.transform.localPosition = Vector3.zero;

        initialized = true;
        enabled = false;

        if (callback == null)
        {
            return;
        }

        callback(newObject, parameters);
    }

    /// <summary>
    /// Adds up the local positions along the chain. Parent rotation and scale are not applied.
    /// </summary>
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
    /// The item counts as out of view when its box, running from position plus min to position plus
    /// max, lies entirely past one side. Example: with maxActive.y at 400, position.y at 450 and
    /// min.y at -100, the bottom edge sits at 350, so the item is still in view.
    /// </summary>
    private bool checkOutOfView(Vector3 position)
    {
        if (position.y + max.y < minActive.y ||
            position.y + min.y > maxActive.y ||
            position.x + max.x < minActive.x ||
            position.x + min.x > maxActive.x)
        {
            return true;
        }

        return false;
    }

    // Update is called once per frame
    void Update()
    {
        if (initialized)
        {
            return;
        }

        var position = getPanelPosition();

        if (checkOutOfView(position))
        {
            return;
        }

        createObject();
    }
}
