using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Vp790Calc.converters;

namespace Vp790Calc
{
    public static class ExtentionMethods
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> enumerable)
        {
            var observableCollection = new ObservableCollection<T>();
            foreach (var item in enumerable)
            {
                observableCollection.Add(item);
            }
            return observableCollection;
        }


        // help function for StringTamplateSelector
        public static object ReturnRangeType(this object objectToCheck)
        {
            if (objectToCheck.GetType() == typeof(Subfunction))
            {
                var element = objectToCheck as Subfunction;
                return element.InputParameters.First().Range.GetType();
            }
            return null;
        }

        // find child element for combobox to have acces for internal isedit textbox with name "PART_EditableTextBox"
        public static DependencyObject FindChild(this DependencyObject reference, string childName, Type childType)
        {
            DependencyObject foundChild = null;

            if (reference != null)
            {
                int childrenCount = VisualTreeHelper.GetChildrenCount(reference);
                for (int i = 0; i < childrenCount; i++)
                {
                    var child = VisualTreeHelper.GetChild(reference, i);

                    // If the child is not of the request child type child:
                    if (child.GetType() != childType)
                    {

                        // recursively drill down the tree:
                        foundChild = FindChild(child, childName, childType);

                        if (foundChild != null) break;
                    }
                    else
                    {
                        // If the child's name is set for search:
                        if (!string.IsNullOrEmpty(childName))
                        {
                            var frameworkElement = child as FrameworkElement;

                            // If the child's name is of the request name:
                            if (frameworkElement != null && frameworkElement.Name == childName)
                            {
                                foundChild = child;
                                break;
                            }
                        }
                        else
                        {
                            foundChild = child;
                            break;
                        }
                    }
                }
            }

            return foundChild;
        }
    }
}
