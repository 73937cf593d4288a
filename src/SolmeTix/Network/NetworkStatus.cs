/*
 * Two network states; Fail is zero and so is the default value.
 */
namespace SolmeTix.Network.Core
{
	public enum NetworkStatus
	{
		Fail,
		Connected
	}
}
