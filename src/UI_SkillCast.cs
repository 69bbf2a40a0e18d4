/*
 * Ground aiming indicator for a skill, with four modes chosen by type. OnEnable decides which
 * child markers are visible and scales them by radius (sector mode builds its mesh from radius and
 * angle). FixedUpdate then turns or places the markers toward the world point position on the
 * horizontal plane. Changes to type, radius or angle take effect only at the next OnEnable. Range
 * mode shows only the static circle.
 */
using UnityEngine;

public class UI_SkillCast : MonoBehaviour
{
    public enum eType
    {
        Direction,
        Position,
        Sector,
        Range,
    }

    public eType type;
    public GameObject objectRange;
    public GameObject objectDirection;
    public GameObject objectPosition;
    public GameObject objectSector;

    public float radius = 2.0f;
    public float angle = 30.0f;    
    public Vector3 position = Vector3.zero;

    void OnEnable()
    {
        if (type == eType.Direction)
        {
            objectSector.SetActive(false);
            objectPosition.SetActive(false);
            objectDirection.SetActive(true);
            objectDirection.transform.localScale = new Vector3(1, 1, radius);
            objectRange.SetActive(true);
            objectRange.transform.localScale = new Vector3(radius, 1, radius);
        }
        else if (type == eType.Position)
        {
            objectSector.SetActive(false);
            objectDirection.SetActive(false);
            objectPosition.SetActive(true);
            objectRange.SetActive(true);
            objectRange.transform.localScale = new Vector3(radius, 1, radius);
        }
        else if (type == eType.Sector)
        {
            objectRange.SetActive(false);
            objectDirection.SetActive(false);
            objectPosition.SetActive(false);
            // The sector mesh is built before activation, from the current radius and angle.
            objectSector.GetComponent<UI_SkillCast_Sector>().Build_Secotr(radius, angle);
            objectSector.SetActive(true);
        }
        else if (type == eType.Range)
        {
            objectSector.SetActive(false);
            objectDirection.SetActive(false);
            objectPosition.SetActive(false);
            objectRange.SetActive(true);
            objectRange.transform.localScale = new Vector3(radius, 1, radius);
        }
    }

    void FixedUpdate()
    {
        // Clamped so the position marker never leaves the range circle, e.g. radius 2 with an aim
        // point 5 away puts the marker 2 out.
        float dist = Vector3.Distance(gameObject.transform.position, position);
        if (dist > radius)
            dist = radius;

        Vector3 dir = position - gameObject.transform.position;
        // y is dropped so markers stay flat. If position is directly above or below, Normalize
        // leaves a zero vector.
        dir.y = 0;
        dir.Normalize();

        if (type == eType.Direction)
        {
            objectDirection.transform.forward = dir;
            // The direction marker is centred half a radius out, along the aim direction.
            objectDirection.transform.position = gameObject.transform.position + dir * radius / 2;
        }
        else if (type == eType.Position)
        {
            objectPosition.transform.position = gameObject.transform.position + (dir.normalized * dist);
        }
        else if (type == eType.Sector)
        {
            objectSector.transform.forward = dir;
        }
    }

}
