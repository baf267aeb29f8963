using System;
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
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\ObbeMex\MyCrypt 2.0");
			using (mainForm form = Start())
			{
				foreach (string newVersion in new string[] { "2.0.1", "2.1.0", "3.0.0", "2.0.0" })
				{
					MyRegistry registry = Registry();
					registry.NewVersion = newVersion;
					registry.Save();
					Assert.Equal(newVersion != "2.0.0", (bool)Call(form, "CompareVersions"));
				}
			}
			// the demo record as it was before
			before.Save();
		}
	}
}
