/*
 * A marker interface for page view models; it adds no members to IFrame.
 */
namespace SolmeTix
{
	public interface IPageVM : IFrame
	{
	}
}
