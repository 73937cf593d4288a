/*
 * Two controller bases run a single Process task: one is bound to a view and a view model, the
 * other to a view model only. StartProcess shows the process indicator, awaits Process and hides
 * the indicator on either outcome. On failure it shows the exception message in the process error
 * panel and passes OnHideError as the panel's callback.
 */
using System;
using System.Threading.Tasks;

namespace SolmeTix.Legacy
{
	public abstract class ProcessBindingController<VIEW, VM> : 
		BindingController<VIEW, VM> where VIEW : class where VM : IProcessPageVM
	{
		protected abstract Task Process ();

		/// <summary>
		/// Being async void, it cannot be awaited by callers, so failures from Process are handled
		/// inside.
		/// </summary>
		protected virtual async void StartProcess()
		{
			this.Frame.ProcessIndicator.ShowAndEnable("Exists");

			try
			{
				await this.Process ();

				this.Frame.ProcessIndicator.Hide("Exists");
			}
			catch(Exception ex)
			{
				this.Frame.ProcessIndicator.Hide("Exists");

				this.OnProcessError(ex);
			}
		}

		protected virtual void OnProcessError(Exception ex)
		{
			this.Frame.ProcessErrorPanel.Show(null, ex.Message, OnHideError);
		}

		protected virtual void OnHideError()
		{
		}
	}

	public abstract class ProcessBindingController<VM> : 
		FrameController<VM> where VM : IProcessPageVM
	{
		protected abstract Task Process ();

		protected virtual async void StartProcess()
		{
			this.Frame.ProcessIndicator.ShowAndEnable("Exists");

			try
			{
				await this.Process ();

				this.Frame.ProcessIndicator.Hide("Exists");
			}
			catch(Exception ex)
			{
				this.Frame.ProcessIndicator.Hide("Exists");

				this.OnProcessError(ex);
			}
		}

		protected virtual void OnProcessError(Exception ex)
		{
			this.Frame.ProcessErrorPanel.Show(null, ex.Message, OnHideError);
		}

		protected virtual void OnHideError()
		{
		}
	}
}
