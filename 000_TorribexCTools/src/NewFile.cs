using System.Drawing;

namespace Torribex.CTools
{
	/// <summary>
	/// A new file that a tool offers: its file name and the bytes it starts from.
	/// </summary>
	public class NewFile
	{
		private readonly string _name;
		private readonly string _fileName;
		private readonly string _description;
		private readonly Icon _icon;
		private readonly FileFormat _format;
		private readonly byte[] _data;

		public NewFile(string name, string fileName, string description, Icon icon, FileFormat format, byte[] data)
		{
			this._name = name;
			this._fileName = fileName;
			this._description = description;
			this._icon = icon;
			this._format = format;
			this._data = data;
		}
	}
}
