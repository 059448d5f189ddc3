using System;

namespace VeldaTec.Framework.Common
{
    public static class Converter
    {
        public static T ToEnum<T>(int value)
        {
            return (T)Enum.ToObject(typeof(T), value);
        }

        public static int ToInt32<T>(T value)
        {
            int r = 0;
            string str = value.ToString();
            string n;
            
            string[] names = Enum.GetNames(typeof(T));
            for (int i = 0; i < names.Length; i++)
            {
                n = names[i];
                if (0 == string.Compare(n, str))
                {
                    break;
                }
                r++;
            }

            return r;
        }
    }
}
