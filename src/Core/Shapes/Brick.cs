namespace Bricks4Pocket.Core.Shapes
{
	/// <summary>
	/// A brick of one colour.
	/// </summary>
	public class Brick : IBrick
	{
		private ShapeColor shapeColor;

		public Brick(ShapeColor shapeColor)
		{
			this.shapeColor = shapeColor;
		}

		public ShapeColor ShapeColor
		{
			get{return shapeColor;}
		}
	}
}
