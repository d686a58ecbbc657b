namespace Bricks4Pocket.Core.Shapes
{
	/// <summary>
	/// A falling shape made of bricks.
	/// </summary>
	public interface IShape
	{
		/// <summary>
		/// Cells row by row, '0' for an empty cell, else the colour's digit.
		/// </summary>
		string ShapeString { get; }

		int Width { get; }

		int Height { get; }

		/// <summary>
		/// Bricks indexed [x, y], null where a cell is empty.
		/// </summary>
		IBrick[,] ShapeArray { get; }
	}
}
