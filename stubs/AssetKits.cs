// Stand-ins for the asset-kit scripts the game uses: FPSInputController (the player's input
// controller), GunHanddle (the gun kit's handler) and SmoothFollow (the camera script). Only the
// members that src/ calls.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	public static int check;
}

public class GunHanddle : MonoBehaviour
{
	public bool isZoomed;

	public void Zoom(bool zoom)
	{
		isZoomed = zoom;
	}
}

/// <summary>Keeps a fixed offset behind and above the target and looks at it.</summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10;
	public float height = 5;

	void LateUpdate()
	{
		if (!target) return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
