/*
 * Shared static colors: three Unity presets and a red built from 0–255 channel values divided by
 * 255.
 */
using UnityEngine;

namespace TeldaVel.MoviePlayer.Utility
{
	public class Colors
	{
		public static Color greenColor = Color.green;
		public static Color whiteColor = Color.white;
		public static Color yellowColor = Color.yellow;
		public static Color redColor = new Color (255 / 255f, 95 / 255f, 64 / 255f, 255 / 255f);
	}

}
