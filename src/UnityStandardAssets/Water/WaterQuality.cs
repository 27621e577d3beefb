/*
 * Water quality levels with explicit values from Low 0 to High 2, so levels can be compared
 * numerically.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0
    }
}
