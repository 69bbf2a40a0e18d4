/*
 * Keeps a lobby hero's name tag over the hero's avatar on screen. Set fills the level and name
 * text and the class and type icons. It lays the type icon out to the left of the label and, for
 * the leader, the leader icon to the right. Update then copies the avatar's screen position into
 * UI space every frame. HeroInfo and Avatar set by Set are the shared state Update relies on;
 * before Set, Update does nothing.
 */
using UnityEngine;

class UINode_LobbyHeroName : MonoBehaviour
{
	[SerializeField]
    private GameObject nodeLabel;
    [SerializeField]
    private UILabel labelName;
	[SerializeField]
    private UITypeIcon typeIcon;
	[SerializeField]
    private UIClassIcon classIcon;
	[SerializeField]
    private UISprite spriteLeaderIcon;

	private Camera uiCamera;
	[SerializeField]
    private string levelColorPrefix = "[ffff00]";
	[SerializeField]
    private float gapLeft = 10;
	[SerializeField]
    private float gapRight = 10;
    [SerializeField]
	private float offsetY = -20f;
	
    public HeroInfo HeroInfo { get; private set; }
	public Avatar Avatar { get; private set; }
	
    public void Set(HeroInfo heroInfo, bool leader)
    {
        this.HeroInfo = heroInfo;
        this.Avatar = heroInfo.heroAvatar;

        // A hero with transcend_Step above zero gets a purple level tag and all others yellow, so
        // the serialized prefix is always overwritten here.
        if ((int) this.HeroInfo.transcend_Step > 0)
        {
            levelColorPrefix = "[B470FF]";
        }
        else
        {
            levelColorPrefix = "[ffff00]";
        }
		
        if(string.IsNullOrEmpty(levelColorPrefix))
            labelName.text = "Lv." + heroInfo.lv + " " + heroInfo.Name;
        else
		    labelName.text = levelColorPrefix + "Lv."+heroInfo.lv + "[-] "+heroInfo.Name;

        classIcon.HeroEssenceStempStep = (byte)heroInfo.EssenceStemp_Step;
        classIcon.SetHeroClass( heroInfo.recordHeroInfo, (byte)heroInfo.EssenceStemp_Step);
        typeIcon.HeroType = heroInfo.recordHeroInfo.HeroFormulaInfo.Type;

        // Label width is relative size times font size; icon size multiplies the inner icon's
        // scale by the type icon's own scale.
        float labelSize = labelName.relativeSize.x * labelName.font.size;
        float iconTypeSize = typeIcon.TypeIcon.transform.localScale.x * typeIcon.transform.localScale.x;
        // Puts the type icon's centre left of the label's left edge by half its size plus gapLeft.
        // For a label 100 wide and an icon 20 wide with gap 10, x = -50 - 10 - 10 = -70.
        float iconTypeLocalX = labelSize * -0.5f - iconTypeSize * 0.5f - gapLeft;
        Vector3 iconTypeLocalPosition = typeIcon.transform.localPosition;
        typeIcon.transform.localPosition = new Vector3(iconTypeLocalX, iconTypeLocalPosition.y, iconTypeLocalPosition.z);
		
		float iconLeaderSize = 0f;
        if (!leader)
        {
            if (spriteLeaderIcon != null)
            {
                spriteLeaderIcon.gameObject.SetActive(false);
                // A non-leader that has a leader icon hides it and returns here, so nodeLabel
                // keeps its current position in that case.
                return;
            }
        }
		else
		{
	        if(spriteLeaderIcon != null)
	        {
	            iconLeaderSize = spriteLeaderIcon.transform.localScale.x;
	            // Mirrors the type icon on the right: half the label plus half the icon plus
	            // gapRight. With the same numbers, a 20-wide leader icon sits at 70.
	            float iconLeaderLocalX = labelSize * 0.5f + iconLeaderSize * 0.5f + gapRight;
	            Vector3 iconLeaderLocalPosition = spriteLeaderIcon.transform.localPosition;
	            spriteLeaderIcon.transform.localPosition = new Vector3(iconLeaderLocalX, iconLeaderLocalPosition.y, iconLeaderLocalPosition.z);
	        }
		}

        if (nodeLabel == null)
            return;

        float labelNodeLeft = iconTypeSize + gapLeft;
        float labelNodeRight = leader ? iconLeaderSize + gapRight : 0f;
        Vector3 labelNodeLocalPosition = nodeLabel.transform.localPosition;
        // Shifts the label group by half the difference of the two sides, so the label plus icons
        // stay centred. A left side of 30 and a right side of 30 give 0. With no right icon, the
        // shift is 15.
        labelNodeLocalPosition.x = (labelNodeLeft - labelNodeRight) * 0.5f;
        nodeLabel.transform.localPosition = labelNodeLocalPosition;
    }
	
    private void Update()
	{
		if( null == this.Avatar )
		{
			return;
		}
		
		if( uiCamera == null)
		{
			// The UI camera is looked up lazily and cached, because it may not exist yet when this
			// component starts.
			uiCamera = UICamera.mainCamera;
		}
		
		if(uiCamera == null)
		{
			return;
		}
		
		Vector3 positionObject = Avatar.transform.position;
        // Turns the avatar's world position into viewport coordinates with the main camera. The UI
        // camera then maps that viewport point back into UI world space. The tag's own z is kept
        // so its depth in the UI does not change.
        Vector3 positionScreen = Camera.main.WorldToViewportPoint(positionObject);
        positionScreen.z = 0;

        Vector3 positionWorld = uiCamera.ViewportToWorldPoint(positionScreen);
        positionWorld.z = transform.position.z;

        transform.position = positionWorld;

        Vector3 offsetLocalPosition = transform.localPosition;
        // The vertical offset is applied in local space after the move, so offsetY is in UI units
        // under the tag's parent.
        offsetLocalPosition.y += offsetY;
        transform.localPosition = offsetLocalPosition;
    }
}
