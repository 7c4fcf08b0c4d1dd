/*
 * Strict extension conversions for JsonData. Each one reads the node's Value text through
 * ToString, parses it with the matching TryParse and throws an Exception on failure. JsonData's
 * own To* methods instead return whatever the node's As* getters give.
 */
using UnityEngine;

namespace MyJSONEx
{
    public static class MyJSONEx
    {
        public static bool ToBooleanEx(this MyJSON.JsonData jsonData)
        {
            bool bValue = false;
            // bool.TryParse accepts only "true" or "false", ignoring case and surrounding spaces,
            // so "1" or "yes" throws.
            if (bool.TryParse(jsonData.ToString(), out bValue))
            {
                return bValue;
            }
            throw new System.Exception("bool error");
        }

        public static byte ToByteEx(this MyJSON.JsonData jsonData)
        {
            byte uValue = 0;
            // Values outside 0..255, such as "256" or "-1", fail the parse and throw.
            if (byte.TryParse(jsonData.ToString(), out uValue))
            {
                return uValue;
            }
            throw new System.Exception("byte error");
        }

        public static double ToDoubleEx(this MyJSON.JsonData jsonData)
        {
            // JSON numbers always use a dot, so they are read with the invariant culture whatever
            // the device settings.
            double dValue = 0.0;
            if (double.TryParse(jsonData.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dValue))
            {
                return dValue;
            }
            throw new System.Exception("double error");
        }

        public static float ToFloatEx(this MyJSON.JsonData jsonData)
        {
            float fValue = 0f;
            if (float.TryParse(jsonData.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fValue))
            {
                return fValue;
            }
            throw new System.Exception("float error");
        }

        public static int ToIntEx(this MyJSON.JsonData jsonData)
        {
            int nValue = 0;
            // Parses with the current culture and allows no decimal part, so "12.0" throws; the
            // message includes the wrapper's type tag.
            if (int.TryParse(jsonData.ToString(), out nValue))
            {
                return nValue;
            }

            throw new System.Exception("int error " + jsonData.GetJsonType());
        }

        public static long ToLongEx(this MyJSON.JsonData jsonData)
        {
            long lValue = 0;
            // Covers the full long range from text, so "9007199254740993" comes back exactly,
            // while "1.0" throws.
            if (long.TryParse(jsonData.ToString(), out lValue))
            {
                return lValue;
            }
            throw new System.Exception("long error");
        }
    }
}
