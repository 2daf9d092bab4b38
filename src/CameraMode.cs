/*
 * Defines three camera modes, Normal, Pursue and Result, valued zero to two.
 */
using UnityEngine;

public enum CameraMode
{
	Normal,
	Pursue,
	Result,
}
