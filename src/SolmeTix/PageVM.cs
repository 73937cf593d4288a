/*
 * A plain page view model: a Frame that also carries the IPageVM marker.
 */
namespace SolmeTix
{
	public class PageVM : Frame, IPageVM
	{
	}
}
