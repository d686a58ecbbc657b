using System.Text;

namespace Bricks4Pocket.Core.Shapes
{
	/// <summary>
	/// A shape of four bricks of one colour.
	/// </summary>
	public class Shape : IShape
	{
		/// <summary>
		/// The seven four-cell shapes, rows from the top, '1' where a brick is.
		/// Each fits the 4 by 3 cells of the "next" area.
		/// </summary>
		public static readonly string[][] Patterns =
		{
			new string[] {"1111"},
			new string[] {"11", "11"},
			new string[] {"111", "010"},
			new string[] {"111", "100"},
			new string[] {"111", "001"},
			new string[] {"011", "110"},
			new string[] {"110", "011"}
		};

		private IBrick[,] shapeArray;

		/// <summary>
		/// Builds a shape from one of the patterns in one colour.
		/// </summary>
		public Shape(string[] rows, ShapeColor shapeColor)
		{
			shapeArray = new IBrick[rows[0].Length, rows.Length];
			for(int y=0; y<rows.Length; y++)
			{
				for(int x=0; x<rows[y].Length; x++)
				{
					if(rows[y][x] == '1')
						shapeArray[x,y] = new Brick(shapeColor);
				}
			}
		}

		private Shape(IBrick[,] shapeArray)
		{
			this.shapeArray = shapeArray;
		}

		/// <summary>
		/// The shape turned a quarter anticlockwise, which is 270 degrees clockwise.
		/// </summary>
		public Shape Rotate270()
		{
			IBrick[,] turned = new IBrick[Height, Width];
			for(int x=0; x<Height; x++)
			{
				for(int y=0; y<Width; y++)
				{
					turned[x,y] = shapeArray[Width-1-y, x];
				}
			}
			return new Shape(turned);
		}

		/// <summary>
		/// Cells of a brick array [x, y] row by row: '0' for an empty cell,
		/// else the digit of its colour.
		/// </summary>
		public static string ToShapeString(IBrick[,] bricks)
		{
			StringBuilder sb = new StringBuilder();
			for(int y=0; y<bricks.GetLength(1); y++)
			{
				for(int x=0; x<bricks.GetLength(0); x++)
				{
					sb.Append(bricks[x,y] == null ? 0 : (int)bricks[x,y].ShapeColor);
				}
			}
			return sb.ToString();
		}

		public string ShapeString
		{
			get{return ToShapeString(shapeArray);}
		}

		public int Width
		{
			get{return shapeArray.GetLength(0);}
		}

		public int Height
		{
			get{return shapeArray.GetLength(1);}
		}

		public IBrick[,] ShapeArray
		{
			get{return shapeArray;}
		}
	}
}
