using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Torribex.CTools
{
	/// <summary>
	/// What the suite's host reads of a tool: its editors, the formats they open and the new files
	/// they offer.
	/// </summary>
	public class Tool
	{
		public string Name { get; private set; }
		public string Description { get; private set; }
		public string Author { get; private set; }
		public Version Version { get; private set; }
		private readonly Icon _icon;
		public ReadOnlyCollection<Editor> Editors { get; private set; }
		public ReadOnlyCollection<FileFormat> Formats { get; private set; }
		public ReadOnlyCollection<NewFile> NewFiles { get; private set; }

		public Tool(string name, string description, string author, Version version, Icon icon, ReadOnlyCollection<Editor> editors, ReadOnlyCollection<FileFormat> formats, ReadOnlyCollection<NewFile> newFiles)
		{
			this.Name = name;
			this.Description = description;
			this.Author = author;
			this.Version = version;
			this._icon = icon;
			this.Editors = editors;
			this.Formats = formats;
			this.NewFiles = newFiles;
		}
	}
}
