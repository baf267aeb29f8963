/*
 * Runs the program's real entry point once, before all other tests, on a profile without the
 * program's registry key. It checks the first window that opens and the demo record the run
 * creates, and StartTestsFirst puts this collection ahead of the others.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using static MyCrypt.Tests.FormDriver;

[assembly: TestCollectionOrderer("MyCrypt.Tests.StartTestsFirst", "MyCrypt.Tests")]

namespace MyCrypt.Tests
{
	// The start test runs first: it sees the program's first run, which creates the demo record.
	public class StartTestsFirst : ITestCollectionOrderer
	{
		public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
		{
			// OrderBy sorts false before true and is stable, so the collection whose name ends in
			// StartTests comes first and the rest keep their order.
			return testCollections.OrderBy(c => !c.DisplayName.EndsWith(nameof(StartTests)));
		}
	}

	public class StartTests
	{
		[Fact]
		public void FirstRunOpensTheDemoWindowWithTheArgumentsListed()
		{
			// The test needs a true first run, so it fails if the key already exists.
			Assert.Null(Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\ObbeMex\MyCrypt 2.0"));
			string folder = NewFolder();
			string file = NewFile(Path.Combine(folder, "a.bin"), 1000, 1);
			NewFile(Path.Combine(folder, "docs", "x.txt"), 30, 2);
			NewFile(Path.Combine(folder, "docs", "sub", "y.bin"), 200, 3);
			List<string> window = new List<string>();
			// The timer fires inside the entry point's Application.Run, reads the first visible
			// window, then stops and closes it so that Main returns.
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					mainForm form = Application.OpenForms.OfType<mainForm>().FirstOrDefault(f => f.Visible);
					// a tick inside mainForm_Load (its DoEvents) waits: closed there, Mono's Application.Run would not end
					if (form == null || new StackTrace().ToString().Contains("mainForm_Load")) return;
					window.Add(form.Text);
					window.AddRange(Get<TabControl>(form, "tabControl").TabPages.Cast<TabPage>().Select(p => p.Text));
					window.AddRange(Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text));
					window.Add(Get<Label>(form, "numberOfItemsLabel").Text);
					timer.Stop();
					form.Close();
				};
				timer.Start();
				// Main gets a file and a folder as arguments, and no dialog may open along the
				// way.
				Assert.Empty(Answering(() => typeof(mainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[] { file, Path.Combine(folder, "docs") } })));
			}
			// docs is listed with 230 bytes, the 30 and 200 of its two files, and the count label
			// reads 2.
			Assert.Equal(new string[] { "MyCrypt 2.0 DEMO", "Encryption (10)", "Decryption (10)", "a.bin 1000", "docs 230", "2" }, window);
			Assert.True(Registry().Demo);
		}
	}
}
