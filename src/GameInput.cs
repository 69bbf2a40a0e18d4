/*
 * Wraps Unity's static Input touch and mouse calls and adds helpers for multi-touch gestures. The
 * distance helper gives the gap between the first two touches: touches at (0,0) and (3,4) give 5.
 * With fewer than two touches it returns 1 rather than 0, which keeps ratios built from it finite.
 * The center helper averages every touch position: touches at (0,0) and (4,2) give (2,1).
 */
using UnityEngine;

public class GameInput
{
    public static bool GetMouseButton(int index)
    {
        return Input.GetMouseButton(index);
    }

    public static int touchCount
    {
        get { return Input.touchCount; }
    }

    public static Touch GetTouch(int index)
    {
        return Input.GetTouch(index);
    }

    public static Vector2 mousePosition
    {
        // Input.mousePosition is a Vector3, and the implicit conversion to Vector2 drops its z.
        get { return Input.mousePosition; }
    }

    static public int GetTouchCount()
    {
        return GameInput.touchCount;
    }

    static public Vector2 GetCursorPosition()
    {
        return GameInput.GetTouch(0).position;
    }

    static public float CalculateTouchesDistance()
    {
        if (GameInput.GetTouchCount() < 2)
        {
            return 1f;
        }

        var touch = GameInput.GetTouch(0);
        return (touch.position - GameInput.GetTouch(1).position).magnitude;
    }

    static public Vector2 GetTouchCenter()
    {
        // With one touch, this returns touch 0's position; with none, the guard below returns zero.
        if (GameInput.GetTouchCount() == 1)
        {
            return GameInput.GetCursorPosition();
        }

        if (Input.touchCount <= 0)
        {
            return Vector2.zero;
        }

        var v = Vector2.zero;
        for (var i = 0; i < Input.touchCount; ++i)
        {
            v += Input.GetTouch(i).position;
        }

        return v / Input.touchCount;
    }
}
