// Stands for NGUI 2.x's UICamera: turns the player's mouse input into OnHover/OnPress/OnDrag/OnClick messages to the collider under the pointer.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }

	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public GameObject current;
		public GameObject pressed;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	public bool useMouse = true;
	public bool useTouch = true;
	public float mouseDragThreshold = 4f;
	public float mouseClickThreshold = 10f;
	public float rangeDistance = -1f;

	/// <summary>The touch being handled while an event is sent; null otherwise.</summary>
	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -1;
	public static GameObject hoveredObject;
	public static RaycastHit lastHit;
	public static Vector2 lastTouchPosition;

	static readonly List<UICamera> mList = new List<UICamera>();
	static readonly MouseOrTouch mMouse = new MouseOrTouch();

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	/// <summary>The first active UICamera: the one that handles input.</summary>
	public static UICamera eventHandler
	{
		get
		{
			// Cameras are tried in the order they woke, while NGUI keeps its list sorted by camera
			// depth.
			foreach (UICamera cam in mList) if (cam != null && cam.enabled && cam.gameObject.activeInHierarchy) return cam;
			return null;
		}
	}

	public static Camera mainCamera { get { UICamera c = eventHandler; return c != null ? c.cachedCamera : null; } }

	void Awake() { mList.Add(this); }
	void OnDestroy() { mList.Remove(this); }

	/// <summary>Finds the nearest collider under the screen position on the layers that it sees, through each UI camera in turn.</summary>
	public static bool Raycast(Vector3 inPos, ref RaycastHit hit)
	{
		foreach (UICamera cam in mList)
		{
			if (cam == null || !cam.enabled || !cam.gameObject.activeInHierarchy) continue;
			Camera c = cam.cachedCamera;
			if (c == null) continue;
			Vector3 vp = c.ScreenToViewportPoint(inPos);
			if (vp.x < 0f || vp.x > 1f || vp.y < 0f || vp.y > 1f) continue;
			float dist = cam.rangeDistance > 0f ? cam.rangeDistance : c.farClipPlane - c.nearClipPlane;
			if (Physics.Raycast(c.ScreenPointToRay(inPos), out hit, dist, c.cullingMask)) return true;
		}
		return false;
	}

	void Update()
	{
		// Only the left mouse button is read in this stub and useTouch is ignored; NGUI's UICamera
		// also handles touches, other buttons, keys and scrolling, with events such as OnSelect
		// and OnDrop.
		if (eventHandler != this || !useMouse) return;
		Vector2 pos = Input.mousePosition;
		mMouse.delta = pos - mMouse.pos;
		mMouse.pos = pos;
		lastTouchPosition = pos;
		bool down = Input.GetMouseButtonDown(0), up = Input.GetMouseButtonUp(0), held = Input.GetMouseButton(0);

		currentTouch = mMouse;
		currentTouchID = -1;
		if (down || !held || up)
		{
			GameObject over = Raycast(pos, ref lastHit) ? lastHit.collider.gameObject : null;
			if (over != hoveredObject && !held)
			{
				Notify(hoveredObject, "OnHover", false);
				Notify(over, "OnHover", true);
			}
			hoveredObject = over;
			mMouse.current = over;
		}
		if (down)
		{
			mMouse.pressed = mMouse.current;
			mMouse.totalDelta = Vector2.zero;
			mMouse.clickNotification = ClickNotification.Always;
			Notify(mMouse.pressed, "OnPress", true);
		}
		else if (held && mMouse.pressed != null && mMouse.delta != Vector2.zero)
		{
			mMouse.totalDelta += mMouse.delta;
			if (mMouse.clickNotification == ClickNotification.Always && mMouse.totalDelta.magnitude > mouseDragThreshold)
				mMouse.clickNotification = ClickNotification.BasedOnDelta;
			Notify(mMouse.pressed, "OnDrag", mMouse.delta);
		}
		if (up && mMouse.pressed != null)
		{
			GameObject pressed = mMouse.pressed;
			Notify(pressed, "OnPress", false);
			bool click = mMouse.clickNotification == ClickNotification.Always
				|| (mMouse.clickNotification == ClickNotification.BasedOnDelta && mMouse.totalDelta.magnitude < mouseClickThreshold);
			if (click && pressed == mMouse.current) Notify(pressed, "OnClick", null);
			mMouse.pressed = null;
		}
		currentTouch = null;
	}

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
