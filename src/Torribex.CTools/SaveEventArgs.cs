using System;

namespace Torribex.CTools
{
	/// <summary>
	/// The bytes that an editor asks its host to save; the host sets Saved when it took them.
	/// </summary>
	public class SaveEventArgs : EventArgs
	{
		public byte[] Data { get; private set; }

		public bool Saved { get; set; }

		public SaveEventArgs(byte[] data)
		{
			this.Data = data;
		}
	}
}
