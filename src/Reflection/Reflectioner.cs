/*
 * Wraps one Type, taken directly, looked up by name in an assembly, or read from an object. It
 * uses reflection on that type to list fields, create instances and set properties.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace VeldaTec.Framework.Reflection
{
    public class Reflectioner
    {
        Type _type;

        public Reflectioner(Type type)
        {
            _type = type;
        }

        public Reflectioner(Assembly asm, string className)
        {
            // Assembly.GetType returns null for an unknown name, which leaves later calls to fail.
            _type = asm.GetType(className);
        }

        public Reflectioner(Object obj)
        {
            _type = obj.GetType();
        }

        public Type Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public List<FieldInfo> GetFieldInfo(Type fieldType)
        {
            List<FieldInfo> r = new List<FieldInfo>();

            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

            FieldInfo field;
            FieldInfo[] fields = _type.GetFields(flags);

            for (int i = 0; i < fields.Length; i++)
            {
                field = fields[i];
                // Exact type match only, so fields whose type derives from fieldType are not
                // included.
                if (field.FieldType == fieldType)
                {
                    r.Add(field);
                }
            }

            return r;
        }

        public T CreateInstance<T>()
        {
            // Needs a public parameterless constructor on the wrapped type.
            return (T)Activator.CreateInstance(_type);
        }

        public void SetPropertyValue(Object target, string propertyName, Object value)
        {
            // Only public properties are found; a missing name gives null, and the SetValue call
            // on it then throws.
            PropertyInfo pi = _type.GetProperty(propertyName);
            pi.SetValue(target, value, null);
        }
    }
}
