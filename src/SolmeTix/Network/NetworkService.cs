/*
 * Reports Connected when the operating system sees any available network connection, and Fail
 * otherwise.
 */
using System.Net.NetworkInformation;

namespace SolmeTix.Network.Core
{
	public class NetworkService : INetworkService
	{
		public NetworkStatus GetActualStatus()
		{
			return NetworkInterface.GetIsNetworkAvailable() ? NetworkStatus.Connected : NetworkStatus.Fail;
		}
	}
}
