using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MyRegistrySpace;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyCrypt.Tests
{
	/// <summary>
	/// Runs mainForm as the program's start creates it, does what a user does on it,
	/// and answers the modal dialogs that it opens meanwhile.
	/// </summary>
	static class FormDriver
	{
		/// <summary>
		/// Controls and handlers are reached by their private names, so renaming one in mainForm
		/// breaks these tests.
		/// </summary>
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		// as Program.Main: the demo record, then the main window with the arguments
		public static mainForm Start(params string[] args)
		{
			new MyRegistry().Start();
			mainForm form = new mainForm(args.Length > 0, args);
			form.Show();
			return form;
		}

		public static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, Private).GetValue(o);
		}

		public static object Call(object o, string method, params object[] args)
		{
			try
			{
				return o.GetType().GetMethod(method, Private).Invoke(o, args);
			}
			catch (TargetInvocationException e)
			{
				// Rethrows the handler's own exception so that assertions see it instead of the
				// reflection wrapper.
				throw e.InnerException;
			}
		}

		public static void Set(object o, string field, object value)
		{
			o.GetType().GetField(field, Private).SetValue(o, value);
		}

		// a click, as a user gives it: nothing happens on a disabled or hidden button
		public static void Press(object o, string control)
		{
			object pressed = o.GetType().GetField(control, Private).GetValue(o);
			// Buttons and menu items each have their own PerformClick; anything else throws
			// InvalidCastException.
			if (pressed is IButtonControl) ((IButtonControl)pressed).PerformClick();
			else ((ToolStripItem)pressed).PerformClick();
		}

		public static void Drop(object o, string handler, params string[] paths)
		{
			// The handler receives a null sender.
			Call(o, handler, null, new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
		}

		// Runs the action; a message box it opens is closed and listed as "caption: text",
		// any other dialog is listed by its caption and handed to answer, or closed with OK.
		public static List<string> Answering(Action action, Action<Form> answer = null)
		{
			List<string> shown = new List<string>();
			HashSet<Form> seen = new HashSet<Form>();
			// This Timer ticks on the UI thread, so it also fires inside a modal dialog's message
			// loop started by action.
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					// seen ensures a dialog that stays open across ticks is handled only once.
					foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && seen.Add(f)).ToList())
					{
						FieldInfo text = dialog.GetType().GetField("msgbox_text", Private);
						shown.Add(dialog.Text + (text == null ? "" : ": " + text.GetValue(dialog)));
						// A message box is always closed with OK, even when answer is given.
						if (answer == null || text != null) dialog.DialogResult = DialogResult.OK;
						else answer(dialog);
					}
				};
				timer.Start();
				action();
			}
			return shown;
		}

		// the Encryption tab: the items as arguments, the key file dropped, Save As, the password, Encrypt
		public static List<string> Encrypt(string[] items, string keyFile, string ecdFile, string password, Action<mainForm> options = null)
		{
			using (mainForm form = Start(items))
			{
				// Only the messages of the key-file drop are kept; those of Save As are dropped.
				List<string> shown = Answering(() => Drop(form, "keyFileTextBox_DragDrop", keyFile));
				Get<SaveFileDialog>(form, "saveECDFileDialog").FileName = ecdFile;
				Answering(() => Press(form, "saveECDFileButton"));
				Get<TextBox>(form, "passwordTextBox").Text = password;
				Get<TextBox>(form, "passwordConfirmTextBox").Text = password;
				if (options != null) options(form);
				shown.AddRange(Answering(() => Press(form, "encryptButtom")));
				return shown;
			}
		}

		// the Decryption tab: the .ecd as the one argument, the key file dropped, the folder, the password, Decrypt
		public static List<string> Decrypt(string ecdFile, string keyFile, string toFolder, string password, Action<Form> answer = null)
		{
			using (mainForm form = Start(ecdFile))
			{
				Drop(form, "decryptionKeyFileTextBox_DragDrop", keyFile);
				Get<FolderBrowserDialog>(form, "decryptToFolderBrowserDialog").SelectedPath = toFolder;
				Answering(() => Press(form, "decryptionDecryptToFolderButton"));
				Get<TextBox>(form, "decryptionPasswordTextBox").Text = password;
				return Answering(() => Press(form, "decryptButton"), answer);
			}
		}

		public static MyRegistry Registry()
		{
			MyRegistry registry = new MyRegistry();
			registry.Start();
			// Start first so Load finds the key; Start leaves an existing record untouched.
			registry.Load();
			return registry;
		}

		public static string NewFolder()
		{
			// A random name under the temp folder; nothing deletes it afterwards.
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		}

		public static string NewFile(string path, int size, int seed)
		{
			byte[] data = new byte[size];
			// The same seed gives the same bytes.
			new Random(seed).NextBytes(data);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, data);
			return path;
		}
	}
}
