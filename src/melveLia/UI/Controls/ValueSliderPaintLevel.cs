/*
 * Two PaintLevel choices for a slider shape; shapes default to Background.
 */
namespace melveLia.UI.Controls
{
	public enum ValueSliderPaintLevel
	{
		None,
		Background
	}
}
