/*
 * Pairs a bitmap with the description text shown beside it; the constructor sets both, and both
 * stay writable.
 */
using System.Drawing;

namespace Brivitro.Classes
{
	public class LegendDocRow
	{
		public Bitmap Icon { get; set; }
		public string Description { get; set; }

		public LegendDocRow(Bitmap icon, string description)
		{
			Icon = icon;
			Description = description;
		}
	}
}
