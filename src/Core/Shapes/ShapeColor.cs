namespace Bricks4Pocket.Core.Shapes
{
	/// <summary>
	/// Colour of a brick; the value picks brick image 1 to 9.
	/// </summary>
	public enum ShapeColor
	{
		Color1 = 1,
		Color2 = 2,
		Color3 = 3,
		Color4 = 4,
		Color5 = 5,
		Color6 = 6,
		Color7 = 7,
		Color8 = 8,
		Color9 = 9
	}
}
