/*
 * Drives the world-map camera. At start it tweens the main camera to height 36 over 0.7 seconds,
 * and drag input is ignored until that tween finishes and unlocks it. After that, OnDrag turns
 * drag deltas into target X/Z positions kept inside the X_Min..X_Max and Z_Min..Z_Max box. Update
 * then eases the main camera toward that target each frame while keeping its current height. When
 * showFPS is set, Update also averages the frame rate over updateInterval seconds and shows it,
 * coloured by speed, in the frame label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPanel_WorldmapSelect : MonoBehaviour
{
	public UILabel		frame;						// Label which shows FPS
	public	bool		showFPS					= false;
	private float		accum						= 0;   // FPS accumulated over the interval
    private int         frames                      = 0; // Frames draw over the interval
    private float       timeleft;					    // Left time for current interval
    /// <summary>
    /// These X and Z targets are what the camera eases toward in Update. Start seeds them from the
    /// camera's own position so the camera does not jump on the first frame.
    /// </summary>
    private float       targetPosX                  = 0.0f;
    private float       targetPosZ                  = 0.0f;
    public UnityEngine.Camera UIcamera;
    public float        X_Min                       = 84.0f;
    public float        X_Max                       = 127.0f;
    public float        Z_Min                       = 14.0f;
    public float        Z_Max                       = 124.0f;
    /// <summary>
    /// Awake sets this and only MoveCameraComplete clears it, so OnDrag drops every drag made
    /// before the intro tween ends.
    /// </summary>
    private bool        isCameraLock                = true;
    public float        updateInterval              = 0.5f;

    public bool IsCameraLock
    {
        get
        {
            return this.isCameraLock;
        }
    }
    void Awake()
    {
        this.isCameraLock   = true;
    }
	IEnumerator Start()
	{
		this.timeleft       =  this.updateInterval;
        this.targetPosX     = UnityEngine.Camera.main.transform.position.x;
        this.targetPosZ     = UnityEngine.Camera.main.transform.position.z;

        // 처음 움직임;
        Vector3 pos         = new Vector3(UnityEngine.Camera.main.transform.position.x, 36.0f, UnityEngine.Camera.main.transform.position.z);
        MoveCamera(pos, 0.7f);
		yield break;
	}
    /// <summary>
    /// iTween calls MoveCameraComplete on this object by name when the tween ends, and that call
    /// unlocks dragging. Renaming that method silently leaves the camera locked.
    /// </summary>
    public void MoveCamera(Vector3 i_pos, float i_time)
    {
        iTween.MoveTo(UnityEngine.Camera.main.gameObject, iTween.Hash("position", i_pos, "time", i_time, "easetype", iTween.EaseType.easeOutQuint, "oncompletetarget", this.gameObject, "oncomplete", "MoveCameraComplete"));
    }
    void MoveCameraComplete()
    {
        this.isCameraLock = false;
    }
	void Update()
	{
        if (this.showFPS == true)
        {
            if (this.frame.gameObject.activeSelf == false)
            {
                this.frame.gameObject.SetActive(true);
            }
            //		We add time since last Update
		    // to another variable in seconds 
		    this.timeleft -= Time.deltaTime;

		    // We add framerate (actually 1/deltatime) to the variable 
		    // that stores the sum of fps over the update interval
		    this.accum += Time.timeScale/Time.deltaTime;
		    ++(frames);

		    // Interval ended - update GUI text and start new interval
		    if( timeleft <= 0.0 )
		    {
			    // Showing FPS 
			    float fps = accum/frames;
			    // For example, accum 1500 over 30 frames gives "50.00 FPS" in green. Rates below
			    // 10 show red, and rates from 10 up to under 30 show yellow.
			    string format = System.String.Format("{0:F2} FPS",fps);
			    this.frame.text = format;

			    if(fps < 10f ) {
				    this.frame.color = Color.red;
                } else if(fps<30f) {
                    this.frame.color =  Color.yellow;
			    } else {
				    this.frame.color = Color.green;
			    }

			    // We restart the countdown by setting the next interval
			    timeleft    = this.updateInterval;
			    accum       = 0.0f;
                frames      = 0;
		    }
        }
		// Update
        Vector3 pos = new Vector3(this.targetPosX, UnityEngine.Camera.main.transform.position.y, this.targetPosZ);
        // Each frame closes 10% of the remaining gap, so a target 10 units away is 9 away after
        // one frame; the speed therefore depends on frame rate.
        UnityEngine.Camera.main.transform.position = Vector3.Lerp(UnityEngine.Camera.main.transform.position, pos, 0.1f);
    }
	void FixedUpdate() 
	{ 		
	}

    public void OnDrag(Vector2 i_vDelta)
    {
        if (this.isCameraLock == true)
        {
            return;
        }
        // The delta is halved and then subtracted, so dragging right moves the camera left.
        i_vDelta    *= 0.5f;
        float fX, fZ;
        fX          = UnityEngine.Camera.main.transform.position.x;
        fZ          = UnityEngine.Camera.main.transform.position.z;
        // 화면 끝에 도달하면 이동 안함;
        if( X_Min <= fX && X_Max >= fX ) {
            fX += -i_vDelta.x;
            if( X_Min > fX ) {
                fX = X_Min;
            }
            if( X_Max < fX ) {
                fX = X_Max;
            }
        }
        if( Z_Min <= fZ && Z_Max >= fZ ) 
        {
            fZ += -i_vDelta.y;
            if( Z_Min > fZ ) 
            {
                fZ = Z_Min;
            }
            if( Z_Max < fZ ) 
            {
                fZ = Z_Max;
            }
        }
        // Only the targets change here; Update performs the actual camera motion.
        this.targetPosX = fX;
        this.targetPosZ = fZ;
    }

    void OnClick_Back()
    {
    }
}
