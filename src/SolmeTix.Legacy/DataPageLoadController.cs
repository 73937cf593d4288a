/*
 * Loads a DataPageVM's data, optionally showing cached data first and then fetching it from the
 * server, while driving the frame's loading indicator, error panel and refresh state. Bind wires
 * the retry command and refresh events and, if DownloadDataOnBind, calls StartDownload.
 * StartDownload passes its results to overridable hooks that by default set Frame.Data.Value.
 * Refreshing is set by Refresh and cleared only when the refreshable frame raises OnRefreshed.
 */
using System;
using System.Threading.Tasks;
using SolmeTix.Network.Core;

namespace SolmeTix.Legacy
{
	public abstract class DataPageLoadController<VM, DATA> : FrameController<VM> where VM : DataPageVM<DATA>
	{
		protected abstract Task<DATA> DownloadData ();

		/// <summary>
		/// While true, the cache step is skipped and a download error does not open the error
		/// panel.
		/// </summary>
		protected bool Refreshing { get; private set; }

		protected bool Cacheable { get; private set; }

		/// <summary>
		/// When true, a Fail network status does not stop the download attempt.
		/// </summary>
		protected bool IgnoreNetworkStatus { get; set; }

		protected virtual bool DownloadDataOnBind => true;

		/// <summary>
		/// When overridden to return a frame, that frame is disabled while DownloadData runs and
		/// re-enabled on success or failure.
		/// </summary>
		protected virtual VirtuallyScrollableFrame ScrollableFrame => null;

		public DataPageLoadController() : this(false) { }

		public DataPageLoadController(bool cacheable) {
			Cacheable = cacheable;
		}

		protected override void Bind()
		{
			this.Frame.DataLoadErrorPanel.RetryCommand.Execute = () => this.StartDownload ();

			this.DoWhenFrameWillExtendedBy<RefreshableFrame>(this.Frame, this.BecameRefreshable);

			if (DownloadDataOnBind)
				this.StartDownload ();
		}

		protected virtual async void StartDownload(bool showIndicator = true)
		{
			if (showIndicator)
				this.ShowLoadingIndicator();

			// Cached data is shown at once, but the method still goes on to the network. A
			// default(DATA) result counts as no cached data and leaves the indicator up.
			if (this.Cacheable && !this.Refreshing)
			{
				try
				{
					var data = await this.GetDataFromCache ();

					if (!ValueEquator<DATA>.IsEquals(data, default(DATA)))
					{
						this.HideLoadingIndicator();
                        this.OnDataLoadedFromCache(data);
					}
				}
				catch(Exception cacheEx) {
					this.OnLoadFromCacheFailed(cacheEx);
				}
			}

			var networkStatus = this.NetworkService.GetActualStatus ();

			// Returning here leaves any cached data that is already shown in place.
			if (!this.IgnoreNetworkStatus && networkStatus == NetworkStatus.Fail)
			{
				this.HideLoadingIndicator ();
				this.ShowDataLoadingError(this.NoNetworkConnectionError);

				if (this.Refreshing)
					this.EndRefresh(false);

				return;
			}

			try
			{
				if (this.ScrollableFrame != null)
					this.ScrollableFrame.Enabled = false;

				var data = await this.DownloadData();

                if (this.ScrollableFrame != null)
                    this.ScrollableFrame.Enabled = true;

				this.HideLoadingIndicator();
				this.Frame.DataLoadErrorPanel.Hide();

				if (this.Refreshing)
					this.EndRefresh(true);

				this.OnDataDownloadedFromServer(data);
			}
			catch(Exception ex)
			{
                if (this.ScrollableFrame != null)
                    this.ScrollableFrame.Enabled = true;

				this.HideLoadingIndicator();
				this.Frame.DataLoadErrorPanel.Hide();

				if (this.Refreshing)
					this.EndRefresh(false);

				this.OnDownloadFromServerFailed(ex);
			}
		}

		protected virtual Task<DATA> GetDataFromCache()
		{
			throw new NotImplementedException("Method 'GetDataFromCache' must be overrided in cacheable controller");
		}

		protected virtual void OnDataLoadedFromCache(DATA data)
		{
			this.Frame.Data.Value = data;
		}

        protected virtual void OnLoadFromCacheFailed(Exception ex)
        {
            // nothing to do
        }

		protected virtual void OnDataDownloadedFromServer(DATA data)
		{
			this.Frame.Data.Value = data;

			// The cache update runs on a separate task that is not awaited, so the page is not
			// held up by it.
			if (this.Cacheable)
				Task.Factory.StartNew(() => this.UpdateCache(data));
		}

		protected virtual void OnDownloadFromServerFailed(Exception ex)
		{
			if (!this.Refreshing)
			{
				this.ShowDataLoadingError(ex.Message);
			}
		}

		protected virtual void UpdateCache(DATA data)
		{
			// nothing to do
		}

		private void BecameRefreshable(RefreshableFrame refreshable)
		{
			refreshable.OnRefreshStarted += Refresh;
			refreshable.OnRefreshed += OnRefreshed;

			// Unsubscribing on unbind keeps the frame's events from calling into this controller
			// afterwards.
			this.RunWhenUnbind(() =>
			{
				refreshable.OnRefreshStarted -= Refresh;
				refreshable.OnRefreshed -= OnRefreshed;
			});
		}

		protected virtual void Refresh()
		{
			this.Refreshing = true;
			this.StartDownload(false);
		}

		private void EndRefresh(bool success) {
			var refreshable = this.Frame.As<RefreshableFrame>();
			if (refreshable == null) return;

			refreshable.EndRefresh(success);
		}

		private void OnRefreshed(RefreshResultEnum result)
		{
			this.Refreshing = false;
		}

		protected virtual void ShowLoadingIndicator()
		{
            this.Frame.DataLoadingIndicator.Exists = true;
		}

		protected virtual void HideLoadingIndicator()
		{
			this.Frame.DataLoadingIndicator.Exists = false;
		}

		protected virtual string NoNetworkConnectionError
		{
			get
			{
				return "Не удалось установить соединение с сервером";
			}
		}

		protected virtual void ShowDataLoadingError(string error)
		{
			// Replaces the retry action set in Bind, so that retrying also hides the panel before
			// restarting with the indicator shown.
			this.Frame.DataLoadErrorPanel.RetryCommand.Execute = () => {
				this.Frame.DataLoadErrorPanel.Hide();
				this.StartDownload();
			};
			this.Frame.DataLoadErrorPanel.Show(error);
		}

		protected INetworkService NetworkService { 
			get {
				return Service<INetworkService>.GetInstance ();
			}
		}
	}
}
