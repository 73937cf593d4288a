/*
 * Compares two values with the default equality comparer for T, which also handles null values.
 */
using System.Collections.Generic;

namespace SolmeTix
{
	public static class ValueEquator<T>
	{
		public static bool IsEquals(T a, T b)
		{
			return EqualityComparer<T>.Default.Equals(a, b);
		}
	}
}
