/*
 * Converts between bool and 0/1 int. Any int other than 1 reads back as false.
 */
namespace TeldaVel.MoviePlayer.Utility
{
	public class CommonUtil
	{
		public static int TrueFalseBoolToZeroOne (bool value) {
			if (value) {
				return 1;
			}
			return 0;
		}

		public static bool ZeroOneToTrueFalseBool(int value) {
			if (value == 1) {
				return true;
			}
			return false;
		}

	}

}
