/*
 * Drives a chase camera behind the static target in LateUpdate. Each frame it eases distance and
 * height back toward 3.5 and 1.4, and turns toward the target's direction of travel plus steering
 * and pan input. It then lerps position and height separately and looks at the target. A
 * teleporting flag lifts the camera to height 35 once, before the target check.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow"), Serializable]
public class SmoothFollow : MonoBehaviour {
	/// <summary>
	/// Static, so other code sets it and every instance shares it.
	/// </summary>
	public static Transform target;
	
	public float targetHeight;
	
	public float distance;
	
	public float height;
	
	public float heightDamping;
	
	public float rotationDamping;
	
	public float turnFromInput;
	
	
	internal void  InitializeFields ()
	{
		this.targetHeight = 0f;
		this.distance = 3.5f;
		this.height = 1.4f;
		this.heightDamping = 6;
		this.rotationDamping = 6;
		this.turnFromInput = 25;
	}
	
	
	public SmoothFollow ()
	{
		InitializeFields();
	}
	
	public void  LateUpdate ()
	{
		float wantedRotationAngle;
		float wantedHeight;
		float currentRotationAngle;
		float currentHeight;
		Quaternion currentRotation;
		Vector3 wantedPosition;
		Vector3 lookTarget;
		// Runs even without a target, and clears the flag so each teleport lifts the camera once.
		if (GameManager.teleporting)
		{
			int teleportHeight;
			teleportHeight = 35;
			Vector3 teleportPosition;
			teleportPosition = transform.position;
			teleportPosition.y = teleportHeight;
			transform.position = teleportPosition;
			GameManager.teleporting = false;
		}
		if (!target)
		{
			return;
		}
		if (distance != 3.5f)
		{
			// Distance and height ease back to 3.5 and 1.4.
			distance = Mathf.Lerp(distance, 3.5f, Time.deltaTime * 3);
		}
		if (height != 1.4f)
		{
			height = Mathf.Lerp(height, 1.4f, Time.deltaTime * 3);
		}
		// Yaw follows the direction of travel, or the target's heading while it stands still, plus up
		// to 25 degrees from steering input.
		wantedRotationAngle = target.rigidbody.velocity.sqrMagnitude > 0 ? Quaternion.LookRotation(target.rigidbody.velocity).eulerAngles.y : target.eulerAngles.y;
		wantedRotationAngle += Input.GetAxisRaw("Horizontal") * turnFromInput;
		wantedHeight = target.position.y + height;
		currentRotationAngle = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		// With damping 6 at 60 frames per second the factor is about 0.1, so the camera closes
		// about 10% of the angle gap per frame. LerpAngle takes the short way across 0 and 360.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// Pan is added after the smoothing, so it offsets the angle by up to 15 degrees at once
		// instead of easing in.
		currentRotationAngle += Input.GetAxisRaw("camPAN") * 15;
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		// EulerAngles takes radians, so the angle in degrees is converted.
		currentRotation = Quaternion.EulerAngles(0, currentRotationAngle * Mathf.Deg2Rad, 0);
		wantedPosition = target.position;
		lookTarget = wantedPosition;
		wantedPosition.y = wantedPosition.y + targetHeight;
		// Places the camera distance units behind the target along the smoothed yaw, lifted by
		// targetHeight.
		wantedPosition -= currentRotation * Vector3.forward * distance;
		transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * 6);
		Vector3 position;
		position = transform.position;
		// The height is overwritten by the separately damped currentHeight, so vertical follow
		// uses heightDamping instead of the factor of 6 above.
		position.y = currentHeight;
		transform.position = position;
		// lookTarget was taken before targetHeight was added, so the camera aims at the target's
		// origin.
		transform.LookAt(lookTarget);
	}
}
