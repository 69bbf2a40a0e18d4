/*
 * Moves a repeating chain graphic along with a floor list's scroll panel so the chain appears to
 * scroll endlessly. Start caches the height of one chain tile and the starting positions. Each
 * LateUpdate then shifts the chain by the panel's scroll offset, wrapped to that one tile height.
 */
using UnityEngine;

class UINode_TowerBackChain : MonoBehaviour 
{
    [SerializeField]
    private float speedFactor = 1.0f;
    [SerializeField]
    private UISprite spriteChainToken;

    [SerializeField]
    private GameObject nodeScrollChain;

    private UIDraggablePanel scrollPanel;

    private float repeatHeight = 100;

    private Vector3 chainPosition = new Vector3();
    private Vector3 scrollBegin = new Vector3();

	void Start () 
    {
        UIAtlas.Sprite sprite = spriteChainToken.atlas.GetSprite(spriteChainToken.spriteName);
        // Height of one tile in local units: the atlas sprite's outer height times this object's y
        // scale.
        repeatHeight = sprite.outer.height * transform.localScale.y;

        // Uses the tower floors panel when one exists; otherwise it expects a guild dungeon floors
        // panel.
        if (PanelRoot.Contains<UIPanel_TowerFloors>())
        {
            scrollPanel = PanelRoot.Get<UIPanel_TowerFloors>().ScrollPanel;
        }
        else
        {
            scrollPanel = PanelRoot.Get<UIPanel_GuildDungeonFloors>().ScrollPanel; 
        }
        scrollBegin = scrollPanel.transform.localPosition;
        chainPosition = nodeScrollChain.transform.localPosition;
	}

    void LateUpdate()
    {
        Vector3 subs = scrollPanel.transform.localPosition - scrollBegin;
        float offset = subs.y * speedFactor;
        // Wraps the offset into the range 0 to repeatHeight. With a height of 100 and speedFactor
        // 1, a scroll of 250 moves the chain down 50, and a scroll of -30 moves it down 70.
        float yMove = Mathf.Repeat(offset, repeatHeight);
        nodeScrollChain.transform.localPosition = new Vector3(chainPosition.x, chainPosition.y - yMove, chainPosition.z);
    }
}
