/*
 * Runs one shared scenario against two process controllers: one bound to a ComplexPageVM together
 * with a view, and one bound to a plain ProcessPageVM. Each page exposes its own Start command, a
 * work task that the test completes, and a flag set by OnHideError. The scenario checks that
 * StartProcess shows the indicator and hides it on success. On failure it must hide the indicator,
 * show the exception message in the error panel, and call OnHideError when the panel is hidden.
 */
using Xunit;

namespace SolmeTix.Legacy.Tests
{
	public class ProcessBindingControllerTests
	{
		[Fact]
		public async Task ProcessRunsBehindIndicatorAndShowsErrors()
		{
			var complex = new ComplexPage();
			new ViewRunner().Bind(this, complex);
			// ComplexPageVM keeps its constructor argument as the initial Data value.
			Assert.Equal("default", complex.Data.Value);
			await RunsBehindIndicator(complex);

			var page = new ProcessPage();
			new Runner().Bind(page);
			await RunsBehindIndicator(page);
		}

		private static async Task RunsBehindIndicator(IJob page)
		{
			var indicator = (IndicatorFrame)page.ProcessIndicator;
			var panel = (ErrorPanelFrame)page.ProcessErrorPanel;
			// A fresh source is needed for each run, because a completed TaskCompletionSource
			// cannot be completed again.
			page.Work = new TaskCompletionSource();
			page.Start.Execute();
			Assert.True(indicator.Exists);

			// The wait is created after Execute, since the indicator is already shown and the test
			// waits for it to disappear.
			var hidden = DataPageLoadControllerTests.Until(indicator, () => !indicator.Exists);
			page.Work.SetResult();
			await hidden;

			page.Work = new TaskCompletionSource();
			page.Start.Execute();
			var shown = DataPageLoadControllerTests.Until(panel, () => panel.Exists);
			page.Work.SetException(new IOException("disk full"));
			await shown;
			Assert.False(indicator.Exists);
			Assert.Equal("disk full", panel.Message);
			panel.Hide();
			// Hiding the panel must end in the controller's OnHideError, which sets the flag.
			Assert.True(page.ErrorHidden);
		}

		public interface IJob : IProcessPageVM
		{
			Command Start { get; }
			TaskCompletionSource Work { get; set; }
			bool ErrorHidden { get; set; }
		}

		public class ComplexPage : ComplexPageVM<string>, IJob
		{
			public ComplexPage() : base("default") { }
			public Command Start { get; } = new Command();
			public TaskCompletionSource Work { get; set; }
			public bool ErrorHidden { get; set; }
		}

		public class ProcessPage : ProcessPageVM, IJob
		{
			public Command Start { get; } = new Command();
			public TaskCompletionSource Work { get; set; }
			public bool ErrorHidden { get; set; }
		}

		public class ViewRunner : ProcessBindingController<object, ComplexPage>
		{
			/// <summary>
			/// Both runners wire Start to StartProcess and return the page's pending work task.
			/// </summary>
			protected override void Bind() => this.Frame.Start.Execute = this.StartProcess;
			protected override Task Process() => this.Frame.Work.Task;
			protected override void OnHideError() => this.Frame.ErrorHidden = true;
		}

		public class Runner : ProcessBindingController<ProcessPage>
		{
			protected override void Bind() => this.Frame.Start.Execute = this.StartProcess;
			protected override Task Process() => this.Frame.Work.Task;
			protected override void OnHideError() => this.Frame.ErrorHidden = true;
		}
	}
}
