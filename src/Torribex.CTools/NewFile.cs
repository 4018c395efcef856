using System.Drawing;

namespace Torribex.CTools
{
	/// <summary>
	/// A new file that a tool offers: its file name and the bytes it starts from.
	/// </summary>
	public class NewFile
	{
		private readonly string _name;
		public string FileName { get; private set; }
		private readonly string _description;
		private readonly Icon _icon;
		private readonly FileFormat _format;
		public byte[] Data { get; private set; }

		public NewFile(string name, string fileName, string description, Icon icon, FileFormat format, byte[] data)
		{
			this._name = name;
			this.FileName = fileName;
			this._description = description;
			this._icon = icon;
			this._format = format;
			this.Data = data;
		}
	}
}
