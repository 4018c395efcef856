using System;

namespace Torribex.CTools
{
	/// <summary>
	/// An editor that the host opened on a file. It hands its saves to the host through the save
	/// event, and tells the host through the close event when the file closes.
	/// </summary>
	public abstract class EditorInstance
	{
		private readonly EventHandler<SaveEventArgs> _saveEvent;
		private readonly EventHandler _closeEvent;

		protected EditorInstance(byte[] data, EventHandler<SaveEventArgs> saveEvent, EventHandler closeEvent)
		{
			this._saveEvent = saveEvent;
			this._closeEvent = closeEvent;
		}

		public abstract Editor Editor { get; }

		public abstract bool CloseEditor();

		/// <summary>
		/// Hands the bytes to the host, and returns whether the host took them.
		/// </summary>
		protected bool OnSave(byte[] data)
		{
			SaveEventArgs args = new SaveEventArgs(data);
			if(this._saveEvent != null)
			{
				this._saveEvent(this, args);
			}
			return args.Saved;
		}

		protected void OnClose()
		{
			if(this._closeEvent != null)
			{
				this._closeEvent(this, EventArgs.Empty);
			}
		}
	}
}
