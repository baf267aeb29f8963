/*
 * Lists every file under a folder, sub-folders included, through DirectoryInfo.GetFiles with
 * AllDirectories, and GetFolderSize adds up their lengths in bytes, so a folder with no files
 * gives 0.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MyDirectoryMethodsSpace
{
	/// <summary>
	/// The files of a folder, its sub-folders included.
	/// </summary>
	public class MyDirectoryMethods
	{
		public LinkedList<FileInfo> GetAllFile(string folder)
		{
			return new LinkedList<FileInfo>(new DirectoryInfo(folder).GetFiles("*", SearchOption.AllDirectories));
		}

		public long GetFolderSize(string folder)
		{
			long size = 0;
			foreach (FileInfo oneFile in GetAllFile(folder))
			{
				size += oneFile.Length;
			}
			return size;
		}
	}
}
