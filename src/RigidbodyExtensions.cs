/*
 * Rigidbody helpers that read axis directions from rigidbody.rotation, set or step that rotation
 * toward a view direction, and orbit the body's position around a pivot. The Rotation and Position
 * variants return the result instead of assigning it.
 */
using UnityEngine;



public static class RigidbodyExtensions
{
	static Vector3 forward = new Vector3(0f, 0f, 1f);
	static Vector3 right = new Vector3(1f, 0f, 0f);
	static Vector3 up = new Vector3(0f, 1f, 0f);
	/// <summary>
	/// A turn of -90 degrees about Y maps local X onto local Z, so after LookRotation(right) the
	/// body's right axis points along the given direction.
	/// </summary>
	static Quaternion rightToForward = Quaternion.Euler(new Vector3(0,-90,0));

	public static Vector3 Forward(this Rigidbody rigidbody)
	{
		return (rigidbody.rotation * forward);
	}

	public static Vector3 Right(this Rigidbody rigidbody)
	{
		return (rigidbody.rotation * right);
	}

	public static Vector3 Up(this Rigidbody rigidbody)
	{
		return (rigidbody.rotation * up);
	}

	public static void SetForward(this Rigidbody rigidbody, Vector3 forward)
	{
		// Without an up vector, LookRotation uses world up.
		rigidbody.rotation = Quaternion.LookRotation(forward);
	}

	public static void SetForward(this Rigidbody rigidbody, Vector3 forward, Vector3 upward)
	{
		rigidbody.rotation = Quaternion.LookRotation(forward, upward);
	}

	public static void SetRight(this Rigidbody rigidbody, Vector3 right)
	{
		rigidbody.rotation = Quaternion.LookRotation(right) * rightToForward;
	}

	public static void SetRight(this Rigidbody rigidbody, Vector3 right, Vector3 upward)
	{
		rigidbody.rotation = Quaternion.LookRotation(right, upward) * rightToForward;
	}

	public static void LookTowards(this Rigidbody rigidbody, Vector3 viewDir, Vector3 upDir)
	{
		rigidbody.rotation = Quaternion.LookRotation(viewDir, upDir);
	}

	// Look in a new direction smoothly.
	public static void RotateTowards(this Rigidbody rigidbody, Vector3 viewDir, Vector3 upDir, float maxDegreesDelta)
	{
		Quaternion toRotation = Quaternion.LookRotation(viewDir, upDir);
		// Turns at most maxDegreesDelta per call; starting 90 degrees away with a delta of 10, it
		// arrives after nine calls.
		rigidbody.rotation = Quaternion.RotateTowards(rigidbody.rotation, toRotation, maxDegreesDelta);
	}

	public static Quaternion RotationTowards(this Quaternion rotation, Vector3 viewDir, Vector3 upDir, float maxDegreesDelta)
	{
		Quaternion toRotation = Quaternion.LookRotation(viewDir, upDir);
		return Quaternion.RotateTowards(rotation, toRotation, maxDegreesDelta);
	}

	public static void MovePositionAround(this Rigidbody rigidbody, Vector3 pivot, Vector3 axisDir, float angle)
	{
		Quaternion rotation = Quaternion.AngleAxis(angle, axisDir);
		// Rotates the offset from the pivot and adds the pivot back: position (1,0,0), pivot zero,
		// axis up and angle 90 give (0,0,-1). The body's rotation is left unchanged.
		rigidbody.position = rotation * (rigidbody.position - pivot) + pivot;
	}

	public static Vector3 PositionAround(this Rigidbody rigidbody, Vector3 pivot, Vector3 axisDir, float angle)
	{
		Quaternion rotation = Quaternion.AngleAxis(angle, axisDir);
		return rotation * (rigidbody.position - pivot) + pivot;
	}

	public static Quaternion RotationAroundLocal(this Rigidbody rigidbody, Vector3 axisDir, float angle)
	{
		Quaternion rotation = Quaternion.AngleAxis(angle, axisDir);
		// Multiplying on the right turns about axisDir in the body's local frame.
		return rigidbody.rotation * rotation;
	}

	public static void RotateAroundLocal(this Rigidbody rigidbody, Vector3 axisDir, float angle)
	{
		Quaternion rotation = Quaternion.AngleAxis(angle, axisDir);
		rigidbody.rotation = rigidbody.rotation * rotation;
	}
}
