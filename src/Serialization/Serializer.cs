/*
 * Static helpers that turn objects into XML or binary form and back, either in memory or in files.
 * The XML methods use XmlSerializer and the binary ones use BinaryFormatter. Each object must
 * therefore meet that serializer's rules, such as a public parameterless constructor for XML or
 * [Serializable] for binary.
 */
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;

namespace VeldaTec.Framework.Serialization
{
    public static class Serializer
    {
        /// <summary>
        /// 使用XmlSerializer序列化产生Xml
        /// </summary>
        public static string XmlSerialize(object o)
        {
            XmlSerializer serializer = new XmlSerializer(o.GetType());
            StringBuilder sb = new StringBuilder();
            // Writing into a StringBuilder makes the XML declaration say utf-16, the encoding of
            // .NET strings.
            XmlWriter xw = XmlWriter.Create(sb);
            serializer.Serialize(xw, o);
            // Closing flushes buffered output; without it the string could be incomplete.
            xw.Close();

            return sb.ToString();
        }

        public static void XmlSerialize(object o, string fileName)
        {
            // Uses the object's runtime type, while XmlDeserialize<T> builds its serializer from
            // T.
            XmlSerializer serializer = new XmlSerializer(o.GetType());
            // FileMode.Create replaces any existing file.
            using (FileStream fs = File.Open(fileName, FileMode.Create))
            {
                serializer.Serialize(fs, o);
            }
        }

        public static T XmlDeserialize<T>(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (FileStream fs = File.Open(fileName, FileMode.Open))
            {
                return (T)serializer.Deserialize(fs);
            }
        }

        public static byte[] BinarySerialize(object o)
        {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter serializer = new BinaryFormatter();
            serializer.Serialize(ms, o);
            byte[] bs = ms.ToArray();
            ms.Close();

            return bs;
        }

        public static void BinarySerialize(object o, string fileName)
        {
            using (FileStream fs = File.Open(fileName, FileMode.Create))
            {
                BinaryFormatter serializer = new BinaryFormatter();
                serializer.Serialize(fs, o);
            }
        }

        public static T BinaryDeserialize<T>(byte[] bytes)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(bytes, 0, bytes.Length);
            // Rewinding is needed because writing left the position at the end, where Deserialize
            // would find no data.
            ms.Position = 0;
            BinaryFormatter serializer = new BinaryFormatter();
            T o = (T)serializer.Deserialize(ms);
            ms.Close();

            return o;
        }

        public static T BinaryDeserialize<T>(string fileName)
        {
            
            using (FileStream fs = File.Open(fileName, FileMode.Open))
            {
                BinaryFormatter serializer = new BinaryFormatter();
                return (T)serializer.Deserialize(fs);
            }
        }
    }
}
