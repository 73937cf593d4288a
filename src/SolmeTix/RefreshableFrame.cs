/*
 * Tracks a refresh cycle: StartRefresh sets Refreshing and raises OnRefreshStarted, EndRefresh
 * stores the result and clears Refreshing, and Refreshed reports the stored result through
 * OnRefreshed. Result is written before Refreshing changes, so code watching Refreshing reads the
 * new result.
 */
using System;

namespace SolmeTix
{
	public class RefreshableFrame : Frame
	{
		private bool refreshing;

		public event Action OnRefreshStarted;

		public event Action<RefreshResultEnum> OnRefreshed;

		public bool Refreshing
		{
			get { return this.refreshing; }
			private set { this.Set(ref this.refreshing, value, "Refreshing"); }
		}

		public RefreshResultEnum Result { get; private set; }

		public void StartRefresh()
		{
			this.Refreshing = true;
			this.OnRefreshStarted?.Invoke();
		}

		public void EndRefresh(bool success)
		{
			this.Result = success ? RefreshResultEnum.Success : RefreshResultEnum.Fail;
			this.Refreshing = false;
		}

		public void Refreshed()
		{
			this.OnRefreshed?.Invoke(this.Result);
		}
	}
}
