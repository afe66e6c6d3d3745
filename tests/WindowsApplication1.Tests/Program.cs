/*
 * Test entry point. With the argument exit, it runs the program's main form and closes it through
 * the menu. Otherwise it runs this assembly's xUnit tests in sequence, prints START, PASS and FAIL
 * lines, deletes the Ui.Root folder, and returns an exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Runners;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsApplication1.Tests
{
	//runs the tests with Application.StartupPath at this bin folder, where Form4 finds its settings files
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length > 0 && args[0] == "exit")
				return RunAndExit();
			int passed = 0, failed = 0;
			ManualResetEvent done = new ManualResetEvent(false);
			// WithoutAppDomain loads the tests into this process instead of a separate domain.
			using (AssemblyRunner runner = AssemblyRunner.WithoutAppDomain(typeof(Program).Assembly.Location))
			{
				runner.OnTestPassed = info => { passed++; Console.WriteLine("PASS " + info.TestDisplayName); };
				runner.OnTestStarting = info => Console.Error.WriteLine("START " + info.TestDisplayName);
				runner.OnTestFailed = info => { failed++; Console.WriteLine("FAIL " + info.TestDisplayName + ": " + info.ExceptionMessage + Environment.NewLine + info.ExceptionStackTrace); };
				runner.OnExecutionComplete = info => done.Set();
				runner.Start(parallel: false);
				// OnExecutionComplete can fire before the runner reaches Idle, and the runner must
				// be Idle before it is disposed.
				done.WaitOne();
				while (runner.Status != AssemblyRunnerStatus.Idle)
					Thread.Sleep(100);
			}
			if (Directory.Exists(Ui.Root))
				Directory.Delete(Ui.Root, true);
			Console.WriteLine(passed + " passed, " + failed + " failed");
			// Returns 0 only when nothing failed and at least one test passed, so a run that finds
			// no tests also fails.
			return failed == 0 && passed > 0 ? 0 : 1;
		}

		//the program as Program.Main starts it, ended through File > Exit once it is shown
		private static int RunAndExit()
		{
			Form4 form = new Form4();
			// Shown is raised after the window first appears. Clicking File > Exit then has to end
			// Application.Run so the method returns 0.
			form.Shown += (s, e) => Ui.Get<ToolStripMenuItem>(form, "exitToolStripMenuItem1").PerformClick();
			Application.Run(form);
			return 0;
		}
	}
}
