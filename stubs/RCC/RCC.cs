// Plain stand-ins for the car asset's two classes: the camera counts its modes, the controller drives nothing.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
	public int cameraMode;
	public void ChangeCamera() => cameraMode++;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
}
