/// <summary>
/// UISelfAnchor tool.
///
/// Automatically anchors a widget to a certain side of the screen, without having any parent.
/// Useful when a UI element should show up on a specific corner of the screen without
/// using any parent widget.
///
/// Positions are recalculated from the edit screen size, and can follow screen resolution
/// changes when watchResolutionChange is set.
/// </summary>
using UnityEngine;

/// <summary>
/// Keeps a widget at a fixed offset from one screen side or corner as the screen's aspect ratio
/// moves away from the edit size. The offset is measured from where the widget sits at Awake.
/// </summary>
public class UISelfAnchor : MonoBehaviour
{
    private bool watchResolutionChange = false;

    public enum Side
    {
        Top,
        TopLeft,
        TopRight,
        Center,
        Left,
        Right,
        Bottom,
        BottomLeft,
        BottomRight
    }

    [SerializeField]
    Side side = Side.Center;

    [SerializeField]
    private int editScreenWidth = 1280;

    [SerializeField]
    private int editScreenHeight = 800;

    private int currentWidth  = 1280;
    private int currentHeight = 800;
    private Side currentSide  = Side.Center;

    /**
     * Origin position of widget.
     */
    private Vector3 originalPosition = new Vector3(0.0f, 0.0f, 0.0f);

    /**
     * Awake
     */
    private void Awake( ) {

        // Save current position as original
        this.originalPosition = this.transform.localPosition;

        // Return if current setting is same with edit size
        if ( Screen.width == this.editScreenWidth && Screen.height == this.editScreenHeight
            && this.side == this.currentSide ) return;

        // Find widget size
        this.currentWidth  = this.editScreenWidth;
        // Recording the edit size makes Update see a difference on a non-edit screen, so the
        // layout is recomputed there as well.
        this.currentHeight = this.editScreenHeight;

        // Rearrange position
        this.rearrange( );

        // disable this script if watch resolution change not checked
        if ( false == this.watchResolutionChange ) this.enabled = false;
    }

    /**
     * Update on every frame
     */
    private void Update( ) {

        // Ignore if nothing to change
        if ( Screen.width == this.currentWidth && Screen.height == this.currentHeight
            && this.side == this.currentSide ) return;

        // Do rearrange position
        this.rearrange( );
    }

    /**
     * Rearrange transform position by screen size
     */
    private void rearrange( ) {

        // Get position on edit screen size
        Vector2 editPosition    = this.getPosition( this.editScreenWidth, this.editScreenHeight, this.side );

        // Get relative position of origin from edit screen
        float editOriginalPos_x = this.originalPosition.x - editPosition.x;
        // This is the widget's offset from the anchor point at edit size, and it is kept unchanged
        // at every resolution.
        float editOriginalPos_y = this.originalPosition.y - editPosition.y;

        // Get orthographic size from NGUITool
        float cameraSize        = UICamera.mainCamera.orthographicSize;

        // Get width ratio
        float screenRatio_width = ( ( float )Screen.width / ( float )this.editScreenWidth );

        // Get height ratio
        float screenRatio_height= ( ( float )Screen.height / ( float )this.editScreenHeight );

        // Get current edit screen size
        int currentEditScreenWidth  = ( int )( this.editScreenWidth * screenRatio_width / screenRatio_height * cameraSize );
        // Height stays at the edit height times the camera size, and width grows with the aspect
        // ratio. For example, edit 1280x800 on 1920x1080 with size 1 gives 1280*1.5/1.35 = 1422
        // (truncated) by 800.
        int currentEditScreenHeight = ( int )( this.editScreenHeight * cameraSize );

        // Get position by current edit screen resolution
        Vector2 currentEditPosition = this.getPosition( currentEditScreenWidth, currentEditScreenHeight, this.side );

        // Get updated local position
        float x                     = editOriginalPos_x + currentEditPosition.x;
        // Continuing the example with TopLeft, the widget at (-600, 380) has offset (40, -20) from
        // (-640, 400), and moves to (-671, 380) from the new corner (-711, 400).
        float y                     = editOriginalPos_y + currentEditPosition.y;

        // Change position of transform
        this.transform.localPosition= new Vector3( x, y, this.originalPosition.z );

        // Keep current values
        this.currentWidth           = Screen.width;
        this.currentHeight          = Screen.height;
        // These values are compared by Update, so rearrange runs once per change rather than every
        // frame.
        this.currentSide            = this.side;
    }

    /**
     * Calculate position by local way
     */
    private Vector2 getPosition( int width, int height, Side from ) {

        // Get half width, height
        float reduceWidth = width / 2f;
        // The result is relative to the centre, so each side is half the size away. Any value
        // outside the enum falls through to zero, the same as Center.
        float reduceHeight= height / 2f;

        // Check which way to anchor
        switch ( from ) {

            // Top to bottom
            case Side.Top               :
                return new Vector2( 0, reduceHeight );
            case Side.TopLeft           :
                return new Vector2( -reduceWidth, reduceHeight );
            case Side.TopRight          :
                return new Vector2( reduceWidth, reduceHeight );

            // Center to bottom
            case Side.Center            :
                return Vector2.zero;
            case Side.Left              :
                return new Vector2( -reduceWidth, 0 );
            case Side.Right             :
                return new Vector2( reduceWidth, 0 );

            // Bottom to top
            case Side.Bottom            :
                return new Vector2( 0, -reduceHeight );
            case Side.BottomLeft        :
                return new Vector2( -reduceWidth, -reduceHeight );
            case Side.BottomRight       :
                return new Vector2( reduceWidth, -reduceHeight );
        }

        // Bad input
        return Vector2.zero;
    }
}
