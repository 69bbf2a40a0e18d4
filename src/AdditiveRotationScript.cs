/*
 * Spins a renderer's texture about a UV point by setting its material's "_Rotation" matrix every
 * frame.
 */
using UnityEngine;

public class AdditiveRotationScript : MonoBehaviour
{
    public Renderer TargetRenderer;
    public Vector3 scale = new Vector3(1,1,1);
    public Vector3 RotationCenterUV = new Vector3(0.5f,0.5f,1);
    public float rotateSpeed = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    //假设旋转速度-1/秒
	    Quaternion quat = Quaternion.Euler(0, 0, Time.time *rotateSpeed*-1);
        // The matrices apply right to left: move the centre to the origin, rotate and scale, then
        // move it back. A rotateSpeed of 1 turns -1 degree per second.
        Matrix4x4 RotateMatrix = Matrix4x4.TRS(Vector3.zero, quat, scale);
        Matrix4x4 ToCenter = Matrix4x4.TRS(-RotationCenterUV, Quaternion.identity, Vector3.one);
        Matrix4x4 FromCenter = Matrix4x4.TRS(RotationCenterUV, Quaternion.identity, Vector3.one);

        TargetRenderer.material.SetMatrix("_Rotation", FromCenter*RotateMatrix*ToCenter);
	}
}
