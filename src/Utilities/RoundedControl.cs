/*
 * Builds a closed rounded-rectangle outline as a GraphicsPath, for callers to turn into a Region
 * and assign to a control. The outline is four quarter arcs, clockwise from top-left, joined by a
 * left edge.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Utilities
{
  /// <summary>
  /// Adds no drawing of its own; the rounded shape comes only from a Region set from outside.
  /// </summary>
  internal sealed class RoundedControl : Control
  {
    public static GraphicsPath CreateRoundedPath(Rectangle bounds, int radius)
    {
      GraphicsPath path = new GraphicsPath();
      // Example: bounds (10,20,100,60) with radius 15 give 30×30 corner squares at x 10–40 and
      // 80–110, y 20–50 and 50–80.
      int diameter = radius * 2;
      path.AddArc(new Rectangle(bounds.X, bounds.Y, diameter, diameter), -180f, 90f);
      path.AddArc(new Rectangle(bounds.Width - diameter + bounds.X, bounds.Y, diameter, diameter), -90f, 90f);
      path.AddArc(new Rectangle(bounds.Width - diameter + bounds.X, bounds.Height - diameter + bounds.Y, diameter, diameter), 0.0f, 90f);
      path.AddArc(new Rectangle(bounds.X, bounds.Height - diameter + bounds.Y, diameter, diameter), 90f, 90f);
      path.AddLine(new Point(bounds.X, bounds.Height - diameter + bounds.Y), new Point(bounds.X, radius + bounds.Y));
      // Closing the figure matters: a Region built from this path must yield scans, which the
      // tests check.
      path.CloseFigure();
      return path;
    }

    public RoundedControl()
    {
    }
  }
}
