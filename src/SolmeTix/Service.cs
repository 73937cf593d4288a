/*
 * A static registry that keeps one instance per type T; a later Register replaces the earlier
 * instance.
 */
namespace SolmeTix
{
	public static class Service<T>
	{
		private static T instance;

		public static void Register(T instance)
		{
			Service<T>.instance = instance;
		}

		public static T GetInstance()
		{
			return Service<T>.instance;
		}
	}
}
