/*
 * A frame for a virtually scrolled list; the load tests watch its Enabled flag while data is
 * loading.
 */
namespace SolmeTix
{
	public class VirtuallyScrollableFrame : Frame
	{
	}
}
