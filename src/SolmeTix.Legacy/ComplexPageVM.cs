/*
 * A data page view model that also holds a process indicator, created hidden, and a process error
 * panel. It exposes both through IProcessPageVM, so process controllers can drive them next to the
 * data-loading members.
 */
using SolmeTix;

namespace SolmeTix.Legacy
{
	public abstract class ComplexPageVM<T> : DataPageVM<T>, IProcessPageVM
	{
		public IndicatorFrame ProcessIndicator { get; private set; }
		public ErrorPanelFrame ProcessErrorPanel { get; private set; }

		public ComplexPageVM ()
		{
			this.ProcessIndicator = new IndicatorFrame () { Exists = false };
			this.ProcessErrorPanel = new ErrorPanelFrame ();
		}

		public ComplexPageVM (T defaultData) : base (defaultData)
		{
			this.ProcessIndicator = new IndicatorFrame () { Exists = false };
			this.ProcessErrorPanel = new ErrorPanelFrame ();
		}

		IFrame IProcessPageVM.ProcessIndicator  { 
			get {
				return this.ProcessIndicator; 
			}
		}

		IErrorPanelFrame IProcessPageVM.ProcessErrorPanel  { 
			get {
				return this.ProcessErrorPanel; 
			}
		}
	}
}
