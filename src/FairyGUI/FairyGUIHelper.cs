/*
 * Exposes FairyGUI's UIPackage.URL_PREFIX through a static method.
 */
using UnityEngine;

namespace FairyGUI
{
    public static class FairyGUIHelper
    {
        public static string getURLPrefix() 
		{
			return UIPackage.URL_PREFIX;
		}
    }
}
