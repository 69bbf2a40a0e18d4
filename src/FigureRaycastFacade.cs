/*
 * Picks a Figure under a screen point by casting a camera ray up to 1000 units against the Figure
 * layer only; RaycastParent reuses that hit and searches upward from the figure for a component of
 * type T. Both return null when there is no camera, no hit or no match.
 */
using UnityEngine;

public class FigureRaycastFacade
{
    public static Figure Raycast(Camera i_camera, Vector3 i_vScreenPoint)
    {
        Figure resultFigure = null;

        if (null == i_camera) return null;

        RaycastHit lpraycastHitCPP;

        int layer = 1 << LayerMask.NameToLayer("Figure");

        Ray ray = i_camera.ScreenPointToRay(i_vScreenPoint);

        if (false == Physics.Raycast(ray, out lpraycastHitCPP, 1000, layer))
        {
            return null;            
        }

        resultFigure = lpraycastHitCPP.collider.gameObject.GetComponent<Figure>();

        return resultFigure;
    }

    public static T RaycastParent<T>(Camera i_camera, Vector3 i_vScreenPoint) where T : Component
    {
        Figure backupTargetFigure = FigureRaycastFacade.Raycast(i_camera, i_vScreenPoint);

        if (null == backupTargetFigure) return null;

        return backupTargetFigure.transform.GetComponentFromParent<T>();
    }
}
