/*
 * Walks up the visual tree, starting at the element's parent rather than the element itself, and
 * returns the first ancestor of type T, or null.
 */
using System.Windows;
using System.Windows.Media;

namespace PriteTia.Common
{
    class Utl
    {
        public static T FindAncestor<T>(DependencyObject dependencyObject)
          where T : DependencyObject
        {
            DependencyObject target = dependencyObject;
            do
            {
                target = VisualTreeHelper.GetParent(target);
            }
            while (target != null && !(target is T));
            return target as T;
        }
    }
}
