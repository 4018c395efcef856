using System;
using System.Drawing;

namespace Torribex.CTools
{
	/// <summary>
	/// A file format that a tool opens; its match scores how well a file fits it.
	/// </summary>
	public class FileFormat
	{
		private readonly string _name;
		private readonly string _description;
		private readonly string _category;
		private readonly Icon _icon;
		private readonly Func<string, byte[], int, int> _match;

		public FileFormat(string name, string description, string category, Icon icon, Func<string, byte[], int, int> match)
		{
			this._name = name;
			this._description = description;
			this._category = category;
			this._icon = icon;
			this._match = match;
		}
	}
}
