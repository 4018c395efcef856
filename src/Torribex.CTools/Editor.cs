using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Torribex.CTools
{
	/// <summary>
	/// An editor of a tool: the host creates its instances and draws its previews.
	/// </summary>
	public class Editor
	{
		private readonly string _name;
		private readonly string _description;
		private readonly string _author;
		private readonly Version _version;
		private readonly Icon _icon;
		private readonly ReadOnlyCollection<FileFormat> _formats;
		private readonly Func<byte[], string, EventHandler<SaveEventArgs>, EventHandler, EditorInstance> _createInstance;
		private readonly Action<byte[], Graphics> _renderPreview;

		public Editor(string name, string description, string author, Version version, Icon icon, ReadOnlyCollection<FileFormat> formats, Func<byte[], string, EventHandler<SaveEventArgs>, EventHandler, EditorInstance> createInstance, Action<byte[], Graphics> renderPreview)
		{
			this._name = name;
			this._description = description;
			this._author = author;
			this._version = version;
			this._icon = icon;
			this._formats = formats;
			this._createInstance = createInstance;
			this._renderPreview = renderPreview;
		}

		/// <summary>
		/// Opens an editor on the bytes of a file; it hands its saves to saveEvent and tells
		/// closeEvent when the file closes.
		/// </summary>
		public EditorInstance CreateInstance(byte[] data, string name, EventHandler<SaveEventArgs> saveEvent, EventHandler closeEvent)
		{
			return this._createInstance(data, name, saveEvent, closeEvent);
		}

		public void RenderPreview(byte[] data, Graphics graphics)
		{
			this._renderPreview(data, graphics);
		}
	}
}
