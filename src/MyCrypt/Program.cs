using System;
using System.Windows.Forms;

namespace MyCrypt
{
	static class Program
	{
		/// <summary>
		/// The main entry point: the arguments are files and folders to encrypt, or one .ecd file to decrypt.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			MyRegistrySpace.MyRegistry myRegistry = new MyRegistrySpace.MyRegistry();
			myRegistry.Start();
			Application.EnableVisualStyles();
			Application.Run(new mainForm(args.Length > 0, args));
		}
	}
}
