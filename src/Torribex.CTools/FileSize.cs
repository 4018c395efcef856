using System;

namespace Torribex.CTools
{
	public static class FileSize
	{
		private static readonly string[] Units = { "B", "KB", "MB", "GB", "TB" };

		/// <summary>
		/// Formats a size in bytes for reading, such as "1.5 KB".
		/// </summary>
		public static string FormatSize(long bytes)
		{
			double size = bytes;
			int unit = 0;
			while(Math.Abs(size) >= 1024 && unit < Units.Length - 1)
			{
				size /= 1024;
				unit++;
			}
			return size.ToString("0.##") + " " + Units[unit];
		}
	}
}
