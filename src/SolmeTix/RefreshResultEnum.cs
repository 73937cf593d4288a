/*
 * The outcome of a refresh; Success is zero, so a Result that was never set reads as Success.
 */
namespace SolmeTix
{
	public enum RefreshResultEnum
	{
		Success,
		Fail
	}
}
