/*
 * Tests Serializer writing XML and binary to a string or bytes and to a file, and the Xml wrapper
 * types for System.Drawing pens, colors, brushes, fonts and images. Sheet holds one field of each
 * wrapper, plus NoImage, which wraps null, and NoPen, which is never set. Each test uses its own
 * temp file, made when the test object is built and deleted in Dispose.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Xunit;
using VeldaTec.Framework.Serialization;

namespace VeldaTec.Framework.Tests
{
    public class Sheet
    {
        public string Title;
        public XmlPen Pen;
        public XmlColor Color;
        public XmlBrush Brush;
        public XmlFont Font;
        public XmlImage Image;
        public XmlImage NoImage;
        public XmlPen NoPen;
    }

    public class SerializationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a separate file.
        /// </summary>
        string path = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(path);
        }

        [Fact]
        public void XmlSerializeToStringAndFile()
        {
            Sheet sheet = new Sheet();
            sheet.Title = "Proof";

            Assert.Contains("<Title>Proof</Title>", Serializer.XmlSerialize(sheet));
            Serializer.XmlSerialize(sheet, path);
            Assert.Equal("Proof", Serializer.XmlDeserialize<Sheet>(path).Title);
        }

        [Fact]
        public void BinarySerializeToBytesAndFile()
        {
            Hashtable table = new Hashtable();
            table["n"] = 5;

            byte[] bytes = Serializer.BinarySerialize(table);
            Serializer.BinarySerialize(table, path);

            // The bytes built in memory are expected to match the file byte for byte, so both
            // paths share one format.
            Assert.Equal(File.ReadAllBytes(path), bytes);
            Assert.Equal(5, Serializer.BinaryDeserialize<Hashtable>(bytes)["n"]);
            Assert.Equal(5, Serializer.BinaryDeserialize<Hashtable>(path)["n"]);
        }

        [Fact]
        public void XmlStructsSurviveXmlRoundTrip()
        {
            Pen pen = new Pen(Color.Red, 2.5f);
            pen.DashStyle = DashStyle.Dash;
            Bitmap bitmap = new Bitmap(3, 2);
            bitmap.SetPixel(1, 1, Color.Blue);
            MemoryStream png = new MemoryStream();
            // The bitmap is encoded as PNG and reloaded, so the wrapped image comes from an
            // encoded stream and not from a raw Bitmap.
            bitmap.Save(png, ImageFormat.Png);
            Image image = Image.FromStream(png);

            Sheet sheet = new Sheet();
            sheet.Pen = new XmlPen(pen);
            sheet.Color = new XmlColor(Color.Green);
            sheet.Brush = new XmlBrush(new SolidBrush(Color.Yellow));
            sheet.Font = new XmlFont(new Font("DejaVu Sans", 11f, FontStyle.Bold));
            sheet.Image = new XmlImage(image);
            // Wrapping null must survive the round trip and give null back from ToImage.
            sheet.NoImage = new XmlImage(null);
            Serializer.XmlSerialize(sheet, path);
            Sheet read = Serializer.XmlDeserialize<Sheet>(path);

            Pen readPen = read.Pen.ToPen();
            // Colors are compared through ToArgb because Color equality also compares the name. A
            // named color like Red would not equal the same ARGB rebuilt from the file.
            Assert.Equal(Color.Red.ToArgb(), readPen.Color.ToArgb());
            Assert.Equal(2.5f, readPen.Width);
            Assert.Equal(DashStyle.Dash, readPen.DashStyle);
            Assert.Equal(Color.Green.ToArgb(), read.Color.ToColor().ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), ((SolidBrush)read.Brush.ToBrush()).Color.ToArgb());
            Font font = read.Font.ToFont();
            Assert.Equal(11f, font.Size);
            Assert.Equal(FontStyle.Bold, font.Style);
            // The read image is copied into a Bitmap so its size and pixels can be checked.
            Bitmap readImage = new Bitmap(read.Image.ToImage());
            Assert.Equal(new Size(3, 2), readImage.Size);
            Assert.Equal(Color.Blue.ToArgb(), readImage.GetPixel(1, 1).ToArgb());
            // Pixel (0,0) was never set, so it is compared with the original bitmap's value rather
            // than a fixed color.
            Assert.Equal(bitmap.GetPixel(0, 0).ToArgb(), readImage.GetPixel(0, 0).ToArgb());
            Assert.Null(read.NoImage.ToImage());
            // NoPen was never assigned, yet ToPen on it is expected to give a pen whose ARGB value
            // is 0.
            Assert.Equal(0, read.NoPen.ToPen().Color.ToArgb());
        }
    }
}
