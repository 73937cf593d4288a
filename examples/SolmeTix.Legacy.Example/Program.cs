/*
 * Loads the text file named by args[0] into a page view model and prints its lines or the load
 * error. It then runs one refresh cycle, saves the lines to the file named by args[1], and prints
 * the saved count or the process error. Each step waits on a task from Until, which completes at
 * the first PropertyChanged event whose check returns true. Every such task is created before the
 * Bind or Execute call that raises the event, so no event is missed.
 */
using System.ComponentModel;
using SolmeTix;
using SolmeTix.Legacy;
using SolmeTix.Network.Core;

Console.WriteLine("SolmeTix.Legacy " + ProjectMetadata.Version);
// The network service is registered before any loader is bound, because loaders look it up through
// Service<INetworkService>.
Service<INetworkService>.Register(new NetworkService());

var page = new FilePage();
var loadError = page.DataLoadErrorPanel;
// The page check always returns true, so any page property change ends the wait; the error branch
// ends only once the panel exists.
var loaded = Task.WhenAny(Until(page, () => true), Until(loadError, () => loadError.Exists));
new FileLoader(args[0]).Bind(page);
await loaded;
Console.WriteLine(loadError.Exists ? loadError.Message : string.Join(Environment.NewLine, page.Data.Value));

// As returns null when no RefreshableFrame extension has been added, so the page must already
// carry one here.
var refreshable = page.As<RefreshableFrame>();
var refreshed = Until(refreshable, () => !refreshable.Refreshing);
refreshable.StartRefresh();
await refreshed;
Console.WriteLine("Refresh: " + refreshable.Result);
// Refreshed raises OnRefreshed with the stored Result, and only after the wait has seen Refreshing
// turn false.
refreshable.Refreshed();

var processError = page.ProcessErrorPanel;
// Saved raises on every set, so the count that FileSaver assigns ends this wait.
var processed = Task.WhenAny(Until(page.Saved, () => true), Until(processError, () => processError.Exists));
new FileSaver(args[1]).Bind(page);
page.Save.Execute();
await processed;
Console.WriteLine(processError.Exists ? processError.Message : $"Saved {page.Saved.Value} lines");

static Task Until(INotifyPropertyChanged frame, Func<bool> done)
{
	var result = new TaskCompletionSource();
	frame.PropertyChanged += (sender, e) =>
	{
		// The check runs on every event, and TrySetResult lets the handler keep firing after
		// completion without throwing.
		if (done())
			result.TrySetResult();
	};
	return result.Task;
}

class FilePage : ComplexPageVM<string[]>
{
	public Command Save { get; } = new Command();
	public Property<int> Saved { get; } = new Property<int>();
}

class FileLoader : DataPageLoadController<FilePage, string[]>
{
	private readonly string path;

	public FileLoader(string path)
	{
		this.path = path;
		// Skips the network check, so a missing connection does not block reading a local file.
		this.IgnoreNetworkStatus = true;
	}

	protected override Task<string[]> DownloadData() => File.ReadAllLinesAsync(this.path);
}

class FileSaver : ProcessBindingController<FilePage>
{
	private readonly string path;

	public FileSaver(string path)
	{
		this.path = path;
	}

	/// <summary>
	/// Points the page's Save command at StartProcess, so page.Save.Execute() runs Process.
	/// </summary>
	protected override void Bind() => this.Frame.Save.Execute = this.StartProcess;

	protected override async Task Process()
	{
		await File.WriteAllLinesAsync(this.path, this.Frame.Data.Value);
		// Saved is set only after the write completes, and its change event is what ends the save
		// wait.
		this.Frame.Saved.Value = this.Frame.Data.Value.Length;
	}
}
