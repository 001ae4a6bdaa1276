/*
 * Builds an open outline path sized from a ContentPresenter's actual size: a left edge going down,
 * a rounded bottom-left corner, a bottom edge, and a curve sweeping up to the top right. Height is
 * scaled by 1.4 and width by 1.25, each with a floor of 10, so tiny or unmeasured content still
 * gets a visible shape. A new geometry is returned on each call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace PriteTia.Converters
{
    /// <summary>
    /// Creates a path around the content container
    /// </summary>
    public class ContentToPathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            PathSegmentCollection pathSegments = new PathSegmentCollection(4);
            // The bound value must be a ContentPresenter; any other type throws here.
            ContentPresenter cp = (ContentPresenter)value;

            // Sizes of 10 or less fall back to exactly 10, so a presenter not yet measured still
            // yields a 10 by 10 base shape.
            double globalHeight = cp.ActualHeight > 10 ? (1.4 * cp.ActualHeight) : 10;
            double globalWidth = cp.ActualWidth > 10 ? (1.25 * cp.ActualWidth) : 10;

            // Example for content 40 wide and 20 high: globalHeight is 28 and globalWidth is 50.
            // From (1,0) the line runs to (1,19.6), the first curve ends at (8.4,28), the bottom
            // line runs to (50,28), and the last curve ends at (86.4,0), beyond the scaled width.
            pathSegments.Add(
                new LineSegment(new Point(1, 0.7 * globalHeight), true));
            pathSegments.Add(
                new BezierSegment(new Point(1, 0.9 * globalHeight), new Point(0.1 * globalHeight,
                    globalHeight), new Point(0.3 * globalHeight, globalHeight), true));
            pathSegments.Add(
                new LineSegment(new Point(globalWidth, globalHeight), true));
            pathSegments.Add(
                new BezierSegment(new Point(globalWidth + 0.6 * globalHeight, globalHeight), new Point(globalWidth + globalHeight, 0),
                    new Point(globalWidth + globalHeight * 1.3,
                    0), true));

            // Passing false leaves the figure open, so no top edge is drawn between the two ends.
            PathFigure pathFigure = new PathFigure(new Point(1, 0), pathSegments, false);
            PathGeometry geometry = new PathGeometry { Figures = { pathFigure } };

            return geometry;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
