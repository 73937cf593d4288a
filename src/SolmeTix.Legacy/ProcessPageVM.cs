/*
 * A page view model without data that holds a process indicator, created hidden, and a process
 * error panel. Both are exposed through IProcessPageVM for ProcessBindingController.
 */
using SolmeTix;

namespace SolmeTix.Legacy
{
	public abstract class ProcessPageVM : PageVM, IProcessPageVM
	{
		public IndicatorFrame ProcessIndicator { get; private set; }
		public ErrorPanelFrame ProcessErrorPanel { get; private set; }

		public ProcessPageVM ()
		{
			this.ProcessIndicator = new IndicatorFrame() { Exists = false };
			this.ProcessErrorPanel = new ErrorPanelFrame();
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
