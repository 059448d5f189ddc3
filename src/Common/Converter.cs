/*
 * Generic helpers that turn an int into an enum value of T, and a value into an int.
 */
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
            return Convert.ToInt32(value);
        }
    }
}
