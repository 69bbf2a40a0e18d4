/*
 * Drives one level-group node on the level select screen. The node holds its table record and
 * shows its name label. It can play a click effect. It can open its two gates by sliding them
 * apart after a delay. OpenGate restarts the opening from the gates' current positions; ShowClick
 * is a coroutine the caller waits on before acting on the click.
 */
using System.Collections;
using UnityEngine;

class UINode_LevelGroup : MonoBehaviour
{
	[SerializeField]
    private GameObject gateLeft;
    [SerializeField]
    private GameObject gateRight;
	[SerializeField]
    private GameObject prefabEffect;
    [SerializeField]
    private GameObject prefabClickEffect;
	[SerializeField]
    private UILabel labelText;
    [SerializeField]
    private float gateMoveDistance = 70f;
    [SerializeField]
    private float waitDuration = 0.3f;
    [SerializeField]
    private float openDurtaion = 0.8f;
    [SerializeField]
    private float clickEffectDuration = 0.3f;

    /// <summary>
    /// Table record this node was built from; the select panel reads its GroupIndex to decide
    /// whether to open the gates.
    /// </summary>
    public Record_SelectLevelGroup Record { get; private set; }

    public void SetRecord(Record_SelectLevelGroup record)
    {
        this.Record = record;
    }
	
	public void OpenGate()
	{
		// Stops any running open first, so two opens never move the gates at once.
		StopAllCoroutines();
		StartCoroutine(coroutine_open());
	}

    public IEnumerator ShowClick()
    {
        if(prefabClickEffect != null)
        {
            // The effect is spawned at the node's position and parented to it, so it moves and is
            // destroyed with the node.
            GameObject clickEffect = (GameObject)Instantiate(prefabClickEffect, transform.position, transform.rotation);
            clickEffect.transform.parent = transform;
        }

        // Callers yield on this coroutine to let the click effect play for clickEffectDuration
        // seconds before continuing.
        yield return new WaitForSeconds(clickEffectDuration);
    }

    private IEnumerator coroutine_open()
	{
		// Without both gates, the open ends at once, with no delay and no effect.
		if( gateLeft == null ||
            gateRight == null)
		{
			yield break;
		}
		
		yield return new WaitForSeconds(waitDuration);

        if(prefabEffect != null)
        {
            GameObject openEffect = (GameObject)Instantiate(prefabEffect, transform.position, transform.rotation);
            openEffect.transform.parent = transform;
        }

        Vector3 beginLeft = gateLeft.transform.localPosition;
        // The end points are taken from the current positions. A left gate at x 0 ends at -70 with
        // the default distance, and a right gate at 0 ends at 70.
        Vector3 endLeft = new Vector3(beginLeft.x - gateMoveDistance, beginLeft.y, beginLeft.z);
        Vector3 beginRight = gateRight.transform.localPosition;
        Vector3 endRight = new Vector3(beginRight.x + gateMoveDistance, beginRight.y, beginRight.z);

        // Each factor from Loops.SinFactor moves both gates one step between start and end;
        // Vector3.Lerp clamps factors outside 0–1.
        foreach (float factor in Loops.SinFactor(openDurtaion))
        {
            gateLeft.transform.localPosition = Vector3.Lerp(beginLeft, endLeft, factor);
            gateRight.transform.localPosition = Vector3.Lerp(beginRight, endRight, factor);
            yield return new WaitForEndOfFrame();
        }
	}

	public void SetText(string text)
	{
        // The text is set only while the label is enabled.
        if (labelText.enabled)
            labelText.text = text;
	}
}
