/*
 * Non-generic view of a data page's data, loading indicator and error panel.
 */
namespace SolmeTix.Legacy
{
	public interface IDataPageVM : IPageVM
	{
		object Data { get; }
		IFrame DataLoadingIndicator { get; }
		IErrorPanelFrame DataLoadErrorPanel { get; }
	}
}
