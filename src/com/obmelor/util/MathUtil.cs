/*
 * Integer rounding and absolute-difference helpers.
 */
namespace obmelor.util
{
    public class MathUtil
    {
        public static long DivideAndRound(long a, long b)
        {
			double aD = a;
			aD /= b;
			return RoundToInteger(aD);
		}
		
		/// <summary>
		/// Rounds halves away from zero: 2.5 gives 3 and -2.5 gives -3, so DivideAndRound(7, 2)
		/// gives 4.
		/// </summary>
		public static long RoundToInteger(double d){
			return (long) (d + (d >= 0 ? 0.5 : -0.5));
		}

        /// <summary>
        /// Returns the absolute difference, computed as the difference times its sign.
        /// </summary>
        public static long DifferenceMagntude(long a, long b)
        {
			long diff = a - b;
			return diff * sigNum(diff);
		}
		
		public static int DifferenceMagntude(int a, int b){
			int diff = a - b;
			return diff * sigNum(diff);
		}
		
		static int sigNum(long val) {
			return val == 0L ? 0 : (val > 0L ? 1 : -1);
		}
	}
}
