using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MyRegistrySpace;
using Xunit;
using static MyCrypt.Tests.FormDriver;

namespace MyCrypt.Tests
{
	public class NewVersionTests
	{
		[Fact]
		public void OnlyANewerVersionInTheRegistryIsOffered()
		{
			// another ObbeMex program is installed, MyCrypt is not: the program's start writes the Version compared here
			MyRegistry before = Registry();
			// Only the program's own key goes, so Start takes the else branch and creates it again
			// with Version "2.0.0".
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\ObbeMex\MyCrypt 2.0");
			using (mainForm form = Start())
			{
				foreach (string newVersion in new string[] { "2.0.1", "2.1.0", "3.0.0", "2.0.0" })
				{
					MyRegistry registry = Registry();
					registry.NewVersion = newVersion;
					registry.Save();
					// Only "2.0.0", equal to the stored Version, is not offered.
					Assert.Equal(newVersion != "2.0.0", (bool)Call(form, "CompareVersions"));
				}

				// the location line that came with it: a web address is handed on (Mono then shows its own message), a program is not started
				string started = Path.Combine(NewFolder(), "started");
				string program = Path.Combine(NewFolder(), "program.sh");
				File.WriteAllText(program, "#!/bin/sh\ntouch " + started + "\n");
				Process.Start("chmod", "+x " + program).WaitForExit();
				foreach (string location in new string[] { "http://www.vendor.example/download/mycrypt-2.1.0.zip", program })
				{
					MyRegistry registry = Registry();
					registry.NewVersionLocation = location;
					registry.Save();
					Get<MyRegistry>(form, "myRegistry").Load();
					// The web address gives one message; the program gives none.
					Assert.Equal(location == program ? 0 : 1, Answering(() => Call(form, "newVersionPathLinkLabel_LinkClicked", null, null)).Count);
				}
				// Gives a started program time to create the file before checking that it is
				// absent.
				Thread.Sleep(1000);
				Assert.False(File.Exists(started));
			}
			// the demo record as it was before
			before.Save();
		}
	}
}
