/*
 * Loads the Aero theme resource dictionary from its assembly on first request and caches it in a
 * static field. Every control that merges it then gets the same instance.
 */
using System;
using System.Windows;

namespace XRC9000WpfLib.Util
{
    static class SharedResourceDictMgr
    {
        private static ResourceDictionary aeroDict;

        internal static ResourceDictionary AeroDict
        {
            get
            {
                if (aeroDict == null)
                {
                    // for some reason the virtual dir wasn't working
                    Uri uri = new Uri("PresentationFramework.Aero;V3.0.0.0;31bf3856ad364e35;component\\themes/aero.normalcolor.xaml", UriKind.Relative);
                    aeroDict = (ResourceDictionary)Application.LoadComponent(uri);
                }

                return aeroDict;
            }
        }
    }
}
