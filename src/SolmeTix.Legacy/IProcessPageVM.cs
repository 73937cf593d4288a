/*
 * Exposes a page's process indicator and process error panel to controllers.
 */
namespace SolmeTix.Legacy
{
	public interface IProcessPageVM : IPageVM
	{
		IFrame ProcessIndicator { get; }
		IErrorPanelFrame ProcessErrorPanel { get; }
	}
}
