/*
 * Keeps a mutable three-float vector that reads and writes itself as three big-endian floats in X,
 * Y, Z order. It also does component-wise arithmetic and cross and dot products, and grows
 * bounding boxes through MinMax.
 */
using System;

namespace Torribex.CTools.Models
{
	/// <summary>
	/// A three-component vector. Operators return new vectors; only MinMax changes the vectors it
	/// is handed.
	/// </summary>
	public class Matrix3x1
	{
		public float X { get; set; }
		public float Y { get; set; }
		public float Z { get; set; }

		public Matrix3x1(float x, float y, float z)
		{
			this.X = x;
			this.Y = y;
			this.Z = z;
		}

		public Matrix3x1(float value)
			: this(value, value, value)
		{
		}

		/// <summary>
		/// C# evaluates constructor arguments left to right, so the floats are taken as X, Y, Z,
		/// the same order Write uses.
		/// </summary>
		public Matrix3x1(EndianBinaryReader reader)
			: this(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle())
		{
		}

		public void Write(EndianBinaryWriter writer)
		{
			writer.Write(this.X);
			writer.Write(this.Y);
			writer.Write(this.Z);
		}

		public static Matrix3x1 operator +(Matrix3x1 a, Matrix3x1 b)
		{
			return new Matrix3x1(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		}

		public static Matrix3x1 operator -(Matrix3x1 a, Matrix3x1 b)
		{
			return new Matrix3x1(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}

		public static Matrix3x1 operator *(Matrix3x1 a, float value)
		{
			return new Matrix3x1(a.X * value, a.Y * value, a.Z * value);
		}

		public static Matrix3x1 operator /(Matrix3x1 a, float value)
		{
			return new Matrix3x1(a.X / value, a.Y / value, a.Z / value);
		}

		public Matrix3x1 Cross(Matrix3x1 other)
		{
			// For example (1, 0, 0) crossed with (0, 1, 0) gives (0, 0, 1).
			return new Matrix3x1(this.Y * other.Z - this.Z * other.Y, this.Z * other.X - this.X * other.Z, this.X * other.Y - this.Y * other.X);
		}

		public float Dot(Matrix3x1 other)
		{
			return this.X * other.X + this.Y * other.Y + this.Z * other.Z;
		}

		public Matrix3x1 Normalise()
		{
			// Divides by the length; a zero vector gives 0 / 0, so every component becomes NaN.
			return this / (float)Math.Sqrt(this.Dot(this));
		}

		/// <summary>
		/// These overloads do not override object.Equals, and with no == operator defined, == still
		/// compares references.
		/// </summary>
		public bool Equals(Matrix3x1 other)
		{
			return this.X == other.X && this.Y == other.Y && this.Z == other.Z;
		}

		public bool Equals(Matrix3x1 other, float tolerance)
		{
			return Math.Abs(this.X - other.X) <= tolerance && Math.Abs(this.Y - other.Y) <= tolerance && Math.Abs(this.Z - other.Z) <= tolerance;
		}

		/// <summary>
		/// Widens min and max so that both bound this vector.
		/// </summary>
		public void MinMax(Matrix3x1 min, Matrix3x1 max)
		{
			// Example: min (0, 0, 0), max (1, 1, 1) and this (2, -1, 0.5) leave min at (0, -1, 0)
			// and max at (2, 1, 1).
			min.X = Math.Min(min.X, this.X);
			min.Y = Math.Min(min.Y, this.Y);
			min.Z = Math.Min(min.Z, this.Z);
			max.X = Math.Max(max.X, this.X);
			max.Y = Math.Max(max.Y, this.Y);
			max.Z = Math.Max(max.Z, this.Z);
		}
	}
}
