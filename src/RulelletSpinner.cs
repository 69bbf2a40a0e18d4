/*
 * At Start, places soulStoneCount slot objects evenly in a circle around this object. PalySpin
 * then tweens the object's local Y rotation through several full turns to land on targetslot.
 */
using UnityEngine;
using System.Collections.Generic;

public class RulelletSpinner : MonoBehaviour {
	private float targetAngle = 0.0f;
	private int divideAngle = 0;
    /// <summary>
    /// 도착하는 슬롯
    /// </summary>
	public int  targetslot = 2;
    /// <summary>
    /// 회전 속도
    /// </summary>
	public float  time = 5.0f;
    /// <summary>
    /// 회전 횟수
    /// </summary>
	public float RotationCount = 3;
    /// <summary>
    /// 소울스톤 개수
    /// </summary>
	public int soulStoneCount = 8;
    public List<GameObject> slotList = new List<GameObject>();

    // Use this for initialization
    void Start () {
        SetPos();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    private void SetPos()
    {
        // This is integer division: 8 stones give 45 degrees per slot, and 7 give 51 with the
        // remainder dropped. A count of 0 throws, and slotList needs at least soulStoneCount
        // entries.
        divideAngle = 360 / soulStoneCount;  
        Debug.Log(divideAngle);

        Transform rotateaxis = this.gameObject.transform;
        for (int i = 0; i < soulStoneCount; i++)
        {
            slotList[i].SetActive(true);
            Quaternion rot = Quaternion.AngleAxis((-(divideAngle * i)), rotateaxis.up);
            Vector3 dir = rot * rotateaxis.forward.normalized;
            // Each slot sits 3 units out, stepping -divideAngle degrees around the object's up
            // axis from its forward direction.
            slotList[i].transform.position = this.gameObject.transform.position + dir * 3;
        }
    }

    public void PalySpin()
    {
        targetAngle = targetslot*divideAngle;

        // With targetslot 2, 45 degrees per slot and RotationCount 3, this gives 360*3 + 360 + 90
        // = 1530 degrees.
        float rotaValue = (360.0f * RotationCount) + 360.0f + targetAngle;

        Debug.Log(rotaValue);
        Debug.Log(this.gameObject.transform.rotation.eulerAngles.y);

        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0, rotaValue, 0), "time", time, "easetype", iTween.EaseType.easeInOutCubic, "oncompletetarget", this.gameObject, "oncomplete", "OnComplete", "islocal", true));
  
    }
    private void OnComplete()
    {
        Debug.Log(this.gameObject.transform.rotation.eulerAngles.y);
    }
}
