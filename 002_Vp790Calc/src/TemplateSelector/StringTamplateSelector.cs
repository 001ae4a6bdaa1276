/*
 * Picks a template for a Subfunction by the characters count of its first input parameter's
 * StringRange: 15 selects StringIPDataTemplate, any other count StringTextBoxTemplate, and a null
 * item also gets StringIPDataTemplate.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Vp790Calc.TemplateSelector
{
    class StringTamplateSelector:DataTemplateSelector
    {

        public DataTemplate StringIPDataTemplate { get; set; }

        public DataTemplate StringTextBoxTemplate { get; set; }

     
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item != null)
            {
                var subF = item as Subfunction;
                if (((StringRange)subF.InputParameters[0].Range).characters == 15)
                {
                    return StringIPDataTemplate;
                }
                else
                {
                    return StringTextBoxTemplate;
                }
            }
            return StringIPDataTemplate;
        }     
    }
}
