/*
 * Tests AppConfig saving and reading, enum conversion in both directions, Guid generation, and
 * placeholder filling by CustomValueConverter. FormatValue is a caller-supplied ICustomValue keyed
 * by name that formats whatever arguments it is handed with its stored format string.
 */
using System;
using System.IO;
using Xunit;
using VeldaTec.Framework.Collections;
using VeldaTec.Framework.Common;

namespace VeldaTec.Framework.Tests
{
    /// <summary>
    /// 调用方实现的自定义值：以参数填充格式
    /// </summary>
    public class FormatValue : ICustomValue
    {
        string _format;

        public FormatValue(object key, string format)
        {
            Key = key;
            _format = format;
        }

        public object Key { get; set; }

        public object GetValue(params object[] objects)
        {
            // The params array fills {0}, {1} and so on in order, so a format with only {0} uses
            // just the first argument.
            return string.Format(_format, objects);
        }
    }

    /// <summary>
    /// The explicit, uneven values make the conversions check underlying numbers rather than
    /// declaration positions: 20 maps to Middle, not to the second member's index.
    /// </summary>
    public enum Level
    {
        Low = 10,
        Middle = 20,
        High = 40
    }

    public class CommonTests
    {
        [Fact]
        public void AppConfigKeepsSettingsAtDefaultPath()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // Points the parameterless Read and Save at a fresh temp path, and the finally block
            // deletes that file.
            AppConfig.DefaultPath = path;
            try
            {
                AppConfig config = AppConfig.Read();
                config.ConnectionSettings["main"] = "Server=.;Database=Proofs";
                config.Items["count"] = 3;
                Assert.True(config.Save());

                AppConfig read = AppConfig.Read(path);
                Assert.Equal("Server=.;Database=Proofs", read.ConnectionSettings["main"]);
                // Equal compares against a boxed int, so the item has to come back as an int 3,
                // not as a string or a long.
                Assert.Equal(3, read.Items["count"]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AppConfigReadOfMissingFileIsEmpty()
        {
            // A path that does not exist is expected to give empty collections rather than an
            // exception.
            AppConfig config = AppConfig.Read(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));

            Assert.Empty(config.ConnectionSettings);
            Assert.Empty(config.Items);
        }

        [Fact]
        public void ConverterMapsEnumValuesBothWays()
        {
            Assert.Equal(Level.Middle, Converter.ToEnum<Level>(20));
            Assert.Equal(40, Converter.ToInt32(Level.High));
        }

        [Fact]
        public void CoordinatorGivesNewGuids()
        {
            Guid first = Coordinator.NewGuid();

            Assert.NotEqual(Guid.Empty, first);
            Assert.NotEqual(first, Coordinator.NewGuid());
        }

        [Fact]
        public void CustomValuesTakeArgumentAtTheirPosition()
        {
            KeyValueCollection<ICustomValue> values = new KeyValueCollection<ICustomValue>();
            values.Add(new FormatValue("year", "{0:0000}"));
            values.Add(new FormatValue("no", "{0:000}"));
            values.Add(new FormatValue("tail", "[{0}]"));

            // Each placeholder gets the argument at its own position. year takes 2026 and formats
            // it as 2026, and no takes 7 as 007. tail has no third argument and is expected to
            // render as [].
            Assert.Equal("P-2026-007-[]", CustomValueConverter.GetString("P-{year}-{no}-{tail}", values, 2026, 7));
        }

        [Fact]
        public void CustomValueThatIsNotDefinedThrows()
        {
            KeyValueCollection<ICustomValue> values = new KeyValueCollection<ICustomValue>();
            values.Add(new FormatValue("no", "{0}"));

            // A placeholder with no matching key throws a plain Exception whose message names that
            // key.
            Exception e = Assert.Throws<Exception>(() => CustomValueConverter.GetString("{no}{date}", values, 1));
            Assert.Contains("date", e.Message);
        }
    }
}
