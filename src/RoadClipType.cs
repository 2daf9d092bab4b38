/*
 * Lists road clip movement kinds, numbered zero to two in declaration order.
 */
using UnityEngine;

public enum RoadClipType{
	UpDownMove,
	FowardBackMove,
	Rotate,
}
