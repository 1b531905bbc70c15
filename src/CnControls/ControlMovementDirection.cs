/*
 * Bit flags for movement directions; Both is Horizontal | Vertical, value 3.
 */
using System;
using UnityEngine;

namespace CnControls
{
	[Flags]
    public enum ControlMovementDirection
    {
        Horizontal = 1,
        Vertical = 2,
        Both = Horizontal | Vertical
    }
}
