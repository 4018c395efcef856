namespace Torribex.CTools.Models
{
	/// <summary>
	/// A two-component vector, such as a texture coordinate.
	/// </summary>
	public class Matrix2x1
	{
		public float X { get; set; }
		public float Y { get; set; }

		public Matrix2x1(float x, float y)
		{
			this.X = x;
			this.Y = y;
		}
	}
}
