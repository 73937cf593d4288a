/*
 * A base controller that stores its frame, then calls the subclass Bind. Undo actions are
 * collected and run in registration order by Unbind, which then clears them.
 * DoWhenFrameWillExtendedBy runs an action on a T extension at once if one exists, or otherwise
 * each time one is added; the subscription is removed on Unbind.
 */
using System;
using System.Collections.Generic;

namespace SolmeTix
{
	public abstract class FrameController<VM> where VM : IFrame
	{
		private readonly List<Action> unbindActions = new List<Action>();

		public VM Frame { get; private set; }

		protected abstract void Bind();

		public void Bind(VM frame)
		{
			this.Frame = frame;
			this.Bind();
		}

		public void Unbind()
		{
			this.unbindActions.ForEach(action => action());
			// Clearing the list makes a second Unbind do nothing.
			this.unbindActions.Clear();
		}

		protected void RunWhenUnbind(Action action)
		{
			this.unbindActions.Add(action);
		}

		protected void DoWhenFrameWillExtendedBy<T>(Frame frame, Action<T> action) where T : class
		{
			var extension = frame.As<T>();
			if (extension != null)
			{
				action(extension);
				return;
			}

			Action<object> onExtended = added =>
			{
				// Extensions of other types are ignored, and each later T that is added runs the
				// action again.
				if (added is T extended)
					action(extended);
			};
			frame.Extended += onExtended;
			this.RunWhenUnbind(() => frame.Extended -= onExtended);
		}
	}
}
