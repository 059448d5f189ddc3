/*
 * Fills {name} placeholders in a format string with results from named ICustomValue items.
 */
using System;
using System.Text.RegularExpressions;
using VeldaTec.Framework.Collections;

namespace VeldaTec.Framework.Common
{
    public static class CustomValueConverter
    {
        public static string GetString(string format, KeyValueCollection<ICustomValue> values, params object[] vobjects)
        {
            string r = format;

            Regex reg = new Regex(@"{[^{}]*}");
            foreach (Match item in reg.Matches(format))
            {
                if (item.Success)
                {
                    // Strips the braces; the name is then used as a string key.
                    string name = item.Value.Substring(1, item.Value.Length - 2);
                    ICustomValue value = values[name];
                    if (value == null)
                        throw new Exception(string.Format("参数 {0} 未定义或未设置。", name));

                    // The item's position in the list picks its argument from vobjects, and null
                    // is passed when there are too few. For "{a}-{b}" with items a and b and one
                    // argument x, a gets x and b gets null.
                    int index = values.IndexOf(value);
                    object vobject = null;
                    if (vobjects.Length > index)
                    {
                        vobject = vobjects[index];
                    }
                    r = r.Replace(item.Value, string.Format("{0}", value.GetValue(vobject)));
                }
            }

            return r;
        }
    }
}
