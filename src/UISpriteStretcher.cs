using UnityEngine;

/// <summary>
/// Widens the x scale by the change in aspect ratio from the edit size, keeps y scale, and forces z
/// to 1.
/// </summary>
public class UISpriteStretcher:MonoBehaviour
{
	[SerializeField]
	private int editScreenWidth  = 1280;
	[SerializeField]
	private int editScreenHeight = 800;
	
	private Vector3 scaleOrigin = new Vector3(0, 0, 0);
	
	[SerializeField]
	private bool adjustHeight = false;
	
	/// <summary>
	/// Starting at 0 makes the first Update always recompute.
	/// </summary>
	private float lastWidth  = 0;
	private float lastHeight = 0;
	
	private void Awake() {
		
		// Save current scale as origin scale
		this.scaleOrigin = this.transform.localScale;
		
		// Get current camera size
		float cameraSize		= UICamera.mainCamera.orthographicSize;

        // Get width ratio
        float widthRatio        = ( ( float )Screen.width / ( float )this.editScreenWidth );

        // Get height ratio
        float heightRatio       = ( ( float )Screen.height / ( float )this.editScreenHeight );
		
		// Adjust scale
		this.transform.localScale = new Vector3( this.scaleOrigin.x * widthRatio / heightRatio * cameraSize, this.scaleOrigin.y * cameraSize, 1 );

        // Just log if adjustHeight is checked
        if ( this.adjustHeight ) Debug.LogWarning( "------------ obsolete 'adjustHeight' property : " + this.gameObject.name );
	}
	
	/**
	 * Setting
	 */
	public void Setting( int width, int height, bool adjustHeight ) {
		// New values are applied only when Update next sees a different screen size.
		this.editScreenWidth	= width;
		this.editScreenHeight	= height;
		this.adjustHeight		= adjustHeight;
	}
	
	private void Update() {
		
		// Check changes
		if ( this.lastWidth == Screen.width && this.lastHeight == Screen.height ) return;
		
		// Save last credential
		this.lastWidth  = Screen.width;
		this.lastHeight = Screen.height;
		
        // Get current camera size
        float cameraSize        = UICamera.mainCamera.orthographicSize;

        // Get width ratio
        float widthRatio        = ((float)Screen.width / (float)this.editScreenWidth);

        // Get height ratio
        float heightRatio       = ((float)Screen.height / (float)this.editScreenHeight);

        // Adjust scale
        this.transform.localScale   = new Vector3(this.scaleOrigin.x * widthRatio / heightRatio * cameraSize, this.scaleOrigin.y * cameraSize, 1);
	}
}
