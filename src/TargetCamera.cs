using UnityEngine;

/// <summary>
/// Zoom of the target camera, which the zombie HUD's slider shows.
/// </summary>
public class TargetCamera : MonoBehaviour
{
	public static float sliderValue;
}
