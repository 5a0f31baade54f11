/*
 * Holds four unsigned 32-bit values together as one plain value type.
 */
using System;
using UnityEngine;

struct ABCDStruct
{
	public UInt32 A;
	public UInt32 B;
	public UInt32 C;
	public UInt32 D;
}
