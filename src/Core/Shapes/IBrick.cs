namespace Bricks4Pocket.Core.Shapes
{
	/// <summary>
	/// One cell of a shape or of the board.
	/// </summary>
	public interface IBrick
	{
		ShapeColor ShapeColor { get; }
	}
}
