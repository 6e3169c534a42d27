using UnityEngine;


public static class NewtHelper {

	private static float left;
	private static float right;

	/// <summary>
	/// Returns the signed shortest turn in degrees: positive increases the angle, negative
	/// decreases it. From 10 to 350 gives -20; from 350 to 10 gives 20.
	/// </summary>
	public static float CalcShortestRot(float from, float to) {
		// Prettify, to be sure our rob doesnt go crazy
		if (from < 0.0f) {
			from += 360.0f;
		}
		if (to < 0.0f) {
			to += 360.0f;
		}
		
		// if no difference
		if (from == to || (from == 0.0f && to == 360.0f)
		    || (from == 360.0f && to == 0.0f)) {
			return 0.0f;
		}
		
		// oh yeah, the distance
		left = 360.0f - from + to;
		right = from - to;
		if (from < to) {
			if (to > 0.0f) {
				left = to - from;
				right = 360.0f - to + from;
			} else {
				left = 360.0f - to + from;
				right = to - from;
			}
		}
		// On a tie, the positive direction wins.
		return (left <= right) ? left : right * -1.0f;
	}
	
	/// <summary>
	/// True for a positive turn or no turn at all.
	/// </summary>
	public static bool CalcShortestRotDirection(float from, float to) {
		return (CalcShortestRot(from, to) >= 0.0f) ? true : false;
	}
}
