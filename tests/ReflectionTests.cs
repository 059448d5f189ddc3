/*
 * Tests Reflectioner built from an assembly and type name, from an instance, or from a Type, then
 * instance creation, property setting and field lookup by field type. Sample mixes public,
 * protected, private and static fields so the lookup's filtering can be checked.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;
using VeldaTec.Framework.Reflection;

namespace VeldaTec.Framework.Tests
{
    public class Sample
    {
        public string Name;
        protected string Title;
        private string note;
        public int Count;
        public static string Shared;

        public string Note
        {
            get { return note; }
            set { note = value; }
        }
    }

    public class ReflectionTests
    {
        [Fact]
        public void ReflectionerFindsTypeCreatesAndSets()
        {
            Assert.Equal(typeof(Sample), new Reflectioner(Assembly.GetExecutingAssembly(), "VeldaTec.Framework.Tests.Sample").Type);
            Assert.Equal(typeof(Sample), new Reflectioner(new Sample()).Type);

            Reflectioner reflectioner = new Reflectioner(typeof(Sample));
            Sample sample = reflectioner.CreateInstance<Sample>();
            reflectioner.SetPropertyValue(sample, "Note", "checked");

            Assert.Equal("checked", sample.Note);
        }

        [Fact]
        public void GetFieldInfoFindsInstanceFieldsOfThatTypeOnly()
        {
            // The expected result holds instance string fields of every visibility, without the
            // static Shared or the int Count. The names are sorted because reflection does not
            // promise field order.
            List<string> names = new Reflectioner(typeof(Sample)).GetFieldInfo(typeof(string)).ConvertAll(f => f.Name);
            names.Sort(StringComparer.Ordinal);

            // Ordinal sorting places uppercase before lowercase, so note comes after Title.
            Assert.Equal(new[] { "Name", "Title", "note" }, names);
        }
    }
}
