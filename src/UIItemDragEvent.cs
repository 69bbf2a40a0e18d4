/*
 * Forwards each drag delta to the parent object as a message named by functionName.
 */
using UnityEngine;

public class UIItemDragEvent : MonoBehaviour {
    public string functionName = "OnDragEvent";

    private void OnDrag( Vector2 i_vDelta ) {
        gameObject.transform.parent.SendMessage( functionName, i_vDelta, SendMessageOptions.DontRequireReceiver );
    }
}
