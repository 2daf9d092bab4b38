/*
 * Defines two road kinds: Normal is zero and Die is one.
 */
using UnityEngine;

public enum RoadType {
    Normal,
	Die
}
