/*
 * The contract for frames that show an error with a title, a message and a callback that runs when
 * hidden.
 */
using System;

namespace SolmeTix
{
	public interface IErrorPanelFrame : IFrame
	{
		void Show(string title, string message, Action onHide);
	}
}
