/*
 * Abstracts the current network status; the tests replace it with a fake that returns a fixed
 * status.
 */
namespace SolmeTix.Network.Core
{
	public interface INetworkService
	{
		NetworkStatus GetActualStatus();
	}
}
