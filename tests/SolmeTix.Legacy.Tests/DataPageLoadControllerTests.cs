/*
 * Tests the data page loader against a fake network service and a fake server whose download task
 * each test completes by hand. The constructor registers the fake network globally through
 * Service, so each test instance replaces the previous one. Until turns a PropertyChanged check
 * into a task with a ten-second limit, and tests create it before the action that raises the
 * event. The tests cover loading behind the indicator, the error panel and retry, the network
 * check, the cache, and refresh until Unbind.
 */
using System.ComponentModel;
using SolmeTix.Network.Core;
using Xunit;

namespace SolmeTix.Legacy.Tests
{
	public class DataPageLoadControllerTests
	{
		private readonly Network network = new Network();

		public DataPageLoadControllerTests()
		{
			Service<INetworkService>.Register(this.network);
		}

		internal static Task Until(INotifyPropertyChanged source, Func<bool> done)
		{
			var result = new TaskCompletionSource();
			source.PropertyChanged += (sender, e) =>
			{
				if (done())
					result.TrySetResult();
			};
			// WaitAsync fails the test with a TimeoutException instead of hanging when the event
			// never comes.
			return result.Task.WaitAsync(TimeSpan.FromSeconds(10));
		}

		[Fact]
		public async Task LoadsOnBindBehindTheIndicator()
		{
			var page = new Page();
			var loader = new Loader();
			var raised = Until(page, () => page.Data.Value != null);
			loader.Bind(page);
			Assert.True(page.DataLoadingIndicator.Exists);
			// While the download is pending, the indicator is shown and the list stays disabled.
			Assert.False(loader.List.Enabled);

			loader.Server.SetResult("data");
			await raised;
			Assert.False(page.DataLoadingIndicator.Exists);
			Assert.True(loader.List.Enabled);
			// Reading Data through the IDataPageVM interface must give the same downloaded value.
			Assert.Equal("data", ((IDataPageVM)page).Data);
		}

		[Fact]
		public async Task FailedDownloadShowsErrorPanelThatRetries()
		{
			var page = new Page();
			var loader = new Loader();
			var shown = Until(page.DataLoadErrorPanel, () => page.DataLoadErrorPanel.Exists);
			loader.Bind(page);
			loader.Server.SetException(new IOException("timeout"));
			await shown;
			Assert.Equal("timeout", page.DataLoadErrorPanel.Message);

			// Retry hides the panel at once and starts a second download, so Downloads is 2 before
			// any result arrives.
			page.DataLoadErrorPanel.RetryCommand.Execute();
			Assert.False(page.DataLoadErrorPanel.Exists);
			Assert.Equal(2, loader.Downloads);
			loader.Server.SetResult("data");
		}

		[Fact]
		public void NoNetworkShowsErrorWithoutDownloadUnlessIgnored()
		{
			// The fake network is set to Fail before binding, because the status is checked during
			// Bind.
			this.network.Status = NetworkStatus.Fail;
			var page = new Page();
			var loader = new Loader();
			loader.Bind(page);
			// The panel shows the loader's fixed connection message, and no download is attempted,
			// so Downloads stays 0.
			Assert.Equal("Не удалось установить соединение с сервером", page.DataLoadErrorPanel.Message);
			Assert.Equal(0, loader.Downloads);

			var ignoring = new Loader(ignoreNetworkStatus: true);
			ignoring.Bind(new Page());
			// With IgnoreNetworkStatus, the same failing network still leads to exactly one
			// download.
			Assert.Equal(1, ignoring.Downloads);
			ignoring.Server.SetResult("data");
		}

		[Fact]
		public async Task CacheableShowsCacheThenServerAndUpdatesCache()
		{
			var page = new Page();
			var loader = new Loader(cacheable: true) { Cache = () => Task.FromResult("cached") };
			loader.Bind(page);
			// Cached data is already shown right after Bind, and the loading indicator is not
			// shown.
			Assert.Equal("cached", page.Data.Value);
			Assert.False(page.DataLoadingIndicator.Exists);

			loader.Server.SetResult("fresh");
			// The fresh server result is passed to UpdateCache and also replaces the page data.
			Assert.Equal("fresh", await loader.Cached.Task.WaitAsync(TimeSpan.FromSeconds(10)));
			Assert.Equal("fresh", page.Data.Value);

			var failing = new Loader(cacheable: true) { Cache = () => throw new IOException() };
			failing.Bind(new Page());
			// A cache reader that throws still leads to one server download.
			Assert.Equal(1, failing.Downloads);
			failing.Server.SetResult("fresh");
		}

		[Fact]
		public async Task RefreshDownloadsWithoutIndicatorUntilUnbind()
		{
			var page = new Page();
			var loader = new Loader();
			var refreshable = page.As<RefreshableFrame>();
			var loaded = Until(page, () => page.Data.Value == "data");
			loader.Bind(page);
			loader.Server.SetResult("data");
			await loaded;

			loaded = Until(page, () => page.Data.Value == "new");
			refreshable.StartRefresh();
			// A refresh downloads again without showing the loading indicator.
			Assert.False(page.DataLoadingIndicator.Exists);
			loader.Server.SetResult("new");
			await loaded;
			Assert.Equal(RefreshResultEnum.Success, refreshable.Result);
			refreshable.Refreshed();

			var ended = Until(refreshable, () => !refreshable.Refreshing);
			refreshable.StartRefresh();
			loader.Server.SetException(new IOException("timeout"));
			// A failed refresh ends with Refreshing false and Result Fail, and it does not show
			// the error panel.
			await ended;
			Assert.Equal(RefreshResultEnum.Fail, refreshable.Result);
			Assert.False(page.DataLoadErrorPanel.Exists);
			refreshable.Refreshed();

			loader.Unbind();
			refreshable.StartRefresh();
			// After Unbind, StartRefresh no longer downloads: the count stays at 3, the first load
			// plus two refreshes.
			Assert.Equal(3, loader.Downloads);
		}

		public class Network : INetworkService
		{
			/// <summary>
			/// A public field, so tests can switch the status before binding.
			/// </summary>
			public NetworkStatus Status = NetworkStatus.Connected;

			public NetworkStatus GetActualStatus()
			{
				return this.Status;
			}
		}

		public class Page : DataPageVM<string>
		{
		}

		public class Loader : DataPageLoadController<Page, string>
		{
			/// <summary>
			/// Downloads counts DownloadData calls, and Server is replaced on each call, so tests
			/// always complete the latest download.
			/// </summary>
			public int Downloads;
			public TaskCompletionSource<string> Server;
			public Func<Task<string>> Cache;
			/// <summary>
			/// Completes with the data passed to UpdateCache, so a test can await the cache write.
			/// </summary>
			public TaskCompletionSource<string> Cached = new TaskCompletionSource<string>();
			public VirtuallyScrollableFrame List = new VirtuallyScrollableFrame();

			public Loader(bool cacheable = false, bool ignoreNetworkStatus = false) : base(cacheable)
			{
				this.IgnoreNetworkStatus = ignoreNetworkStatus;
			}

			/// <summary>
			/// Gives the loader the list whose Enabled flag is toggled while loading.
			/// </summary>
			protected override VirtuallyScrollableFrame ScrollableFrame => this.List;

			protected override Task<string> DownloadData()
			{
				this.Downloads++;
				this.Server = new TaskCompletionSource<string>();
				return this.Server.Task;
			}

			protected override Task<string> GetDataFromCache() => this.Cache();

			protected override void UpdateCache(string data) => this.Cached.SetResult(data);
		}
	}
}
