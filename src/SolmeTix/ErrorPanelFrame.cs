/*
 * An error panel that starts hidden and is shown with a title, a message and an optional hide
 * callback.
 */
using System;

namespace SolmeTix
{
	public class ErrorPanelFrame : Frame, IErrorPanelFrame
	{
		private Action onHide;

		public string Title { get; private set; }
		public string Message { get; private set; }
		public Command RetryCommand { get; private set; }

		public ErrorPanelFrame()
		{
			this.Exists = false;
			this.RetryCommand = new Command();
		}

		public void Show(string message)
		{
			this.Show(null, message, null);
		}

		public void Show(string title, string message, Action onHide)
		{
			this.Title = title;
			this.Message = message;
			this.onHide = onHide;
			this.Exists = true;
		}

		public void Hide()
		{
			// The callback is cleared before it runs, so each Show's callback runs at most once;
			// Exists turns false first, so a callback that calls Show leaves the panel visible.
			var onHide = this.onHide;
			this.onHide = null;
			this.Exists = false;
			onHide?.Invoke();
		}
	}
}
