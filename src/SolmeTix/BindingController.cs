/*
 * Extends FrameController with a view object that is stored before the frame is bound, so Bind
 * overrides can read View.
 */
namespace SolmeTix
{
	public abstract class BindingController<VIEW, VM> : FrameController<VM> where VM : IFrame
	{
		public VIEW View { get; private set; }

		public void Bind(VIEW view, VM frame)
		{
			this.View = view;
			this.Bind(frame);
		}
	}
}
