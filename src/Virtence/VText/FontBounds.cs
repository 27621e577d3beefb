/*
 * Holds a font's axis-aligned extent as minimum and maximum X and Y values.
 */
using UnityEngine;

namespace Virtence.VText
{
	public struct FontBounds
	{
		public float minX;
		public float maxX;
		public float minY;
		public float maxY;
	}
}
