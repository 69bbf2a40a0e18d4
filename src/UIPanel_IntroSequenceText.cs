/*
 * Shows a sequence of serialized prefabs one at a time as children of this panel, after loading
 * the locale strings the sequence uses. Each ShowNextNode call destroys the current child and
 * instantiates the prefab at currentNode, starting from beginNodeIndex.
 */
using UnityEngine;

public class UIPanel_IntroSequenceText : MonoBehaviour
{
	#region prefab nodes
	[SerializeField]
	private GameObject[]	prefabNodes	= null;
	#endregion

	#region public options
	[SerializeField]
	private int		beginNodeIndex	= 0;
	#endregion

	#region private indexes
	private int			currentNode;
	private GameObject	currentObject;
	#endregion

	private void Awake()
	{
		PanelRoot.Register<UIPanel_IntroSequenceText>(this);

		// Table of LocaleStrings
		GameKernel.GameDatabase.AdditiveLoadSimpleXmlStringKeyTable(
			"Table_LocaleString",
			"LocaleString",
			typeof (LocaleString),
			ResourceManager.instance.CreateObject<TextAsset>("GameDatabase/Table_LocaleString_IntroSequence" ).bytes
		);

		currentNode	= beginNodeIndex;
	}

	public void Clear()
	{
		if (currentObject == null)
			return;

		NGUITools.Destroy(currentObject);
		currentObject = null;
	}
	public void ShowNextNode()
	{
		Clear();

		if (currentNode >= prefabNodes.Length)
			return;

		// The index moves forward before the null check, so a null slot gives an empty step
		// instead of stalling. Once past the last slot, nothing more is shown.
		GameObject prefab = prefabNodes[currentNode++];
		if (prefab == null)
			return;

		currentObject = NGUITools.AddChild(gameObject, prefab);
		currentObject.transform.localPosition = prefab.transform.localPosition;
	}

	private void OnButtonClick()
	{
		LevelFacade.LoadLevel("Patch");
	}
}
