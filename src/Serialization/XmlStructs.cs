/*
 * Structs that mirror GDI+ Pen, Color, Brush, Font and Image objects with public fields that
 * XmlSerializer can write. Each is built from the drawing object by its constructor and turned
 * back into a new one by a To method, and XmlPen nests XmlBrush and XmlColor. Only solid brushes
 * keep their colour, so other brush types come back as null, and pens built from them fall back to
 * their colour.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Xml.Serialization;

namespace VeldaTec.Framework.Serialization
{
    /// <summary>
    /// 可通过XmlSerializer进行序列化的 Pen 类型。
    /// </summary>
    public struct XmlPen
    {
        public XmlBrush Brush;

        public XmlColor Color;

        public float Width;

        public DashStyle DashStyle;

        public float[] CompoundArray;

        public XmlPen(Pen pen)
        {
            Brush = new XmlBrush(pen.Brush);
            Color = new XmlColor(pen.Color);
            Width = pen.Width;
            DashStyle = pen.DashStyle;
            CompoundArray = pen.CompoundArray;
        }

        public Pen ToPen()
        {
            Brush brush = Brush.ToBrush();
            Pen pen = brush != null ? new Pen(brush) : new Pen(Color.ToColor());
            pen.Color = Color.ToColor();
            pen.Width = Width;
            pen.DashStyle = DashStyle;
            // A null or empty array is skipped, leaving the new pen's default.
            if (CompoundArray != null && CompoundArray.Length > 0)
            {
                pen.CompoundArray = CompoundArray;
            }

            return pen;
        }
    }

    /// <summary>
    /// 可通过XmlSerializer进行序列化的 Color 类型。
    /// </summary>
    public struct XmlColor
    {
        public XmlColor(Color color)
        {
            // Packs alpha, red, green and blue into one int; a named colour comes back as an
            // unnamed colour with the same value.
            ARGB = color.ToArgb();
        }

        public Color ToColor()
        {
            return Color.FromArgb(this.ARGB);
        }

        public int ARGB;
    }

    /// <summary>
    /// 可通过XmlSerializer进行序列化的 Brush 类型。
    /// </summary>
    public struct XmlBrush
    {
        public XmlColor Color;
        public string BrushType;

        public XmlBrush(Brush brush)
        {
            // Set up front because a struct constructor must assign every field, and the switch
            // assigns Color only for solid brushes.
            this.Color = new XmlColor();
            // The full type name is the key that ToBrush matches on.
            this.BrushType = brush.GetType().FullName;

            switch (this.BrushType)
            {
                case "System.Drawing.SolidBrush":
                    SolidBrush solid = (SolidBrush)brush;
                    this.Color = new XmlColor(solid.Color);
                    break;
            }
        }

        public Brush ToBrush()
        {
            Brush brush = null;
            switch (this.BrushType)
            {
                case "System.Drawing.SolidBrush":
                    brush = new SolidBrush(this.Color.ToColor());
                    break;
                default:
                    break;
            }

            return brush;
        }
    }

    /// <summary>
    /// 可通过XmlSerializer进行序列化的 Font 类型。
    /// </summary>
    public struct XmlFont
    {
        public string FamilyName;
        public float Size;
        public FontStyle Style;
        public GraphicsUnit Unit;
        public byte GDICharSet;
        public bool GDIVerticalFont;

        public XmlFont(Font font)
        {
            // Only the family name is kept, so the font is rebuilt by name.
            this.FamilyName = font.FontFamily.Name;
            this.Size = font.Size;
            this.Style = font.Style;
            this.Unit = font.Unit;
            this.GDICharSet = font.GdiCharSet;
            this.GDIVerticalFont = font.GdiVerticalFont;
        }

        public Font ToFont()
        {
            return new Font(FamilyName, Size, Style, Unit, GDICharSet, GDIVerticalFont);
        }
    }

    public struct XmlImage
    {
        public byte[] ByteArray;

        public XmlImage(Image image)
        {
            this.ByteArray = null;
            if (image == null)
                return;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            // An in-memory bitmap has no encoder for its raw format, so it is saved as PNG; other
            // images keep their own format.
            image.Save(stream, image.RawFormat.Equals(ImageFormat.MemoryBmp) ? ImageFormat.Png : image.RawFormat);
            this.ByteArray = stream.ToArray();
        }

        public Image ToImage()
        {
            if (this.ByteArray == null)
                return null;
            // The stream is left open because Image.FromStream needs it for the image's lifetime.
            System.IO.MemoryStream stream = new System.IO.MemoryStream(this.ByteArray);

            return Image.FromStream(stream);
        }
    }
}
