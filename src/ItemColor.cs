/*
 * Defines three item colors, numbered zero to two in declaration order.
 */
using UnityEngine;

public enum ItemColor
{
	Blue,
	Red,
	Black
}
