/*
 * Loads nine brick images and two row images from embedded resources once, then serves them
 * through a single lazily created instance: bricks by number 1 to 9, row images through
 * properties.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace Bricks4Pocket
{
	/// <summary>
	/// Brick and row images loaded from the embedded resources.
	/// </summary>
	public class BrickBitmaps
	{
		private Bitmap[] bricks = new Bitmap[10];
		private Bitmap hightlightedRow;
		private Bitmap darkRow;

		private static BrickBitmaps instance ;


		private BrickBitmaps()
		{
			Assembly execAssembly = System.Reflection.Assembly.GetExecutingAssembly();

			// The empty first entry keeps each color name at the same index as its brick slot.
			String[] colorNames = {"","Blue","Gold","Green","Orange","Pink","Red","Violet","White","Yellow"};

			for(int i=1; i<=9; i++)
			{
				bricks[i] = new Bitmap(execAssembly.GetManifestResourceStream("Bricks4Pocket.Images.Brick"+colorNames[i]+".bmp")); 
			}

			hightlightedRow = new Bitmap(execAssembly.GetManifestResourceStream("Bricks4Pocket.Images.HighlightedRow.bmp")); 
			darkRow= new Bitmap(execAssembly.GetManifestResourceStream("Bricks4Pocket.Images.DarkRow.bmp")); 
		}

		/// <summary>
		/// Brick image according to the number use 1-9
		/// </summary>
		public Bitmap GetBitmapBrickByNumber(int numColor)
		{
			// Slot 0 is never loaded, so 0 returns null, and numbers outside 0 to 9 throw
			// IndexOutOfRangeException.
			return bricks[numColor];
		}


		public static BrickBitmaps Instance
		{
			get{
				// The first access reads every image resource.
				if (instance==null)
				{
					instance = new BrickBitmaps();
				}
				return instance;
			}
		}

		public Bitmap HightlightedRow
		{
			get{return hightlightedRow;}
		}

		public Bitmap DarkRow
		{
			get{return darkRow;}
		}

	}
}
