/*
 * Holds a page's data in a Property<T> together with a loading indicator, created hidden, and an
 * error panel. It always attaches a RefreshableFrame extension, so controllers can offer refresh.
 */
using System.ComponentModel;
using SolmeTix;

namespace SolmeTix.Legacy
{
	public abstract class DataPageVM<T> : PageVM, IDataPageVM
	{
		public Property<T> Data { get; private set; }

		public IndicatorFrame DataLoadingIndicator { get; private set; }
		public ErrorPanelFrame DataLoadErrorPanel { get; private set; }

		public DataPageVM()
		{
			this.Data = new Property<T> ();
			this.DataLoadingIndicator = new IndicatorFrame() { Exists = false };
			this.DataLoadErrorPanel = new ErrorPanelFrame();

			this.Data.PropertyChanged += this.OnDataChanged;
            this.ExtendBy<RefreshableFrame>(new RefreshableFrame());
		}

		private void OnDataChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Value")
				this.FirePropertyChanged ("Data");
		}

		public DataPageVM (T defaultData) : this()
		{
			this.Data.Value = defaultData;
		}

		IFrame IDataPageVM.DataLoadingIndicator
		{ 
			get {
				return this.DataLoadingIndicator; 
			}
		}

		IErrorPanelFrame IDataPageVM.DataLoadErrorPanel
		{ 
			get {
                return this.DataLoadErrorPanel;
			}
		}

		object IDataPageVM.Data {
			get {
				return this.Data.Value;
			}
		}
	}
}
