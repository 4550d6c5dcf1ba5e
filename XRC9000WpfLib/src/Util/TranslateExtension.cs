/*
 * A XAML markup extension that replaces its key argument with the localized string from
 * ProjResourceMgrFact when the markup loads. In the designer it returns the key itself, so design
 * views show keys and never call the resource manager.
 */
using System;
using System.Text;
using System.Windows.Markup;
using XRC9000WpfLib.Localization;
using System.ComponentModel;
using System.Windows;

namespace XRC9000WpfLib.Util
{
    public class TranslateExtension : MarkupExtension
    {
        private string lookupKey = string.Empty;

        public TranslateExtension(string lookupKey)
        {
            this.lookupKey = lookupKey;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            string strValue = lookupKey;

            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                strValue = ProjResourceMgrFact.GetString(lookupKey);
            }

            return strValue;
        }
    }
}
