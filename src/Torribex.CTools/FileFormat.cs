using System;
using System.Drawing;

namespace Torribex.CTools
{
	/// <summary>
	/// A file format that a tool opens; its match scores how well a file fits it.
	/// </summary>
	public class FileFormat
	{
		public string Name { get; private set; }
		public string Description { get; private set; }
		private readonly string _category;
		private readonly Icon _icon;
		private readonly Func<string, byte[], int, int> _match;

		public FileFormat(string name, string description, string category, Icon icon, Func<string, byte[], int, int> match)
		{
			this.Name = name;
			this.Description = description;
			this._category = category;
			this._icon = icon;
			this._match = match;
		}

		/// <summary>
		/// Scores how well the data from offset fits the format; 0 when it does not.
		/// </summary>
		public int Match(string name, byte[] data, int offset)
		{
			return this._match(name, data, offset);
		}
	}
}
