/*
 * Chooses the DataTemplate for a Subfunction from its input parameters: none, several, or one
 * whose Range type decides the template. A null item, meaning nothing is selected yet, gets the
 * notYetSelected template. The templates are plain settable properties, so any left unset make the
 * matching case return null.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Vp790Calc.TemplateSelector
{
    class RangeTemplateSelector : DataTemplateSelector
    {
        #region Public Properties
        

        public DataTemplate StringRangeDataTemplate { get; set; }
        public DataTemplate CharRangeSetDataTemplate { get; set; }
        public DataTemplate CharRangeGetDataTemplate { get; set; }
        public DataTemplate SequenceRangeDataTemplate { get; set; }
        public DataTemplate DiscreteRangeDataTemplate { get; set; }
        public DataTemplate NoRangeDataTemplate { get; set; }

        public DataTemplate notYetSelected { get; set; }

        DataTemplate lastDataTemplate;

        #endregion
        #region Public Methods

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item != null)
            {
                Subfunction mySubfunction = item as Subfunction;
                // No input parameters selects the no-range template.
                if (mySubfunction.InputParameters.Count == 0)
                {
                    return NoRangeDataTemplate;
                }
                else if (mySubfunction.InputParameters.Count > 1)
                {
                    // With two or more inputs only Sub1 matters: exactly "Set" picks the set
                    // template, and any other value, including null, picks the get template.
                    if (mySubfunction.Sub1 == "Set")
                    {
                        return CharRangeSetDataTemplate;
                    }
                    else
                    {
                       return CharRangeGetDataTemplate;
                    }
                }
                else if (mySubfunction.InputParameters.First().Range.GetType() == typeof(Vp790Calc.SequenceRange))
                {
                    // This is an exact type comparison, so a class derived from SequenceRange
                    // would not match here and would fall through to the later checks.
                    lastDataTemplate = SequenceRangeDataTemplate;
                 
                    return SequenceRangeDataTemplate;
                }
                else if(mySubfunction.InputParameters.First().Range.GetType()==typeof(StringRange))
                {
                    return StringRangeDataTemplate;
                }
                else if (mySubfunction.InputParameters.First().Range.GetType() == typeof(DiscreteRange))
                {
                    return DiscreteRangeDataTemplate;
                }
                else
                    return null;


            }

             return notYetSelected;

        }

        #endregion
    }
}
