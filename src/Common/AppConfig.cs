/*
 * Holds application settings in two Hashtables and saves or loads them as an XML file, by default
 * App.Config in the executable's folder. XmlSerializer cannot handle Hashtable, so it ignores both
 * tables. Instead they travel through byte-array properties that binary-serialize them, and
 * XmlSerializer writes those arrays as base64. On load, the byte-array setters rebuild the tables.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using VeldaTec.Framework.Serialization;
using VeldaTec.Framework.Collections;

namespace VeldaTec.Framework.Common
{
    /// <summary>
    /// 应用程序配置类
    /// </summary>
    [Serializable]
    public class AppConfig
    {
        static string defaultPath = string.Empty;

        public static string DefaultPath
        {
            get
            {
                // An empty value, including one assigned through the setter, falls back to the
                // startup-folder path.
                if (defaultPath == string.Empty)
                {
                    defaultPath = string.Format("{0}\\App.Config", Application.StartupPath);
                }
                return defaultPath;
            }
            set
            {
                defaultPath = value;
            }
        }

        Hashtable connectionSettings;

        [XmlIgnore]
        public Hashtable ConnectionSettings
        {
            get
            {
                // Created on first access, so callers and serialization never see null.
                if (connectionSettings == null)
                {
                    connectionSettings = new Hashtable();
                }
                return connectionSettings;
            }
            set
            {
                connectionSettings = value;
            }
        }

        Hashtable items;

        [XmlIgnore]
        public Hashtable Items
        {
            get
            {
                if (items == null)
                {
                    items = new Hashtable();
                }
                return items;
            }
            set
            {
                items = value;
            }
        }

        public byte[] XmlConnectionSettings
        {
            get
            {
                // Going through the getter means an empty table is written even if none was ever
                // used.
                return Serializer.BinarySerialize(ConnectionSettings);
            }
            set
            {
                ConnectionSettings = Serializer.BinaryDeserialize<Hashtable>(value);
            }
        }

        public byte[] XmlItems
        {
            get
            {
                return Serializer.BinarySerialize(Items);
            }
            set
            {
                Items = Serializer.BinaryDeserialize<Hashtable>(value);
            }
        }

        public bool Save()
        {
            return Save(DefaultPath);
        }

        public bool Save(string path)
        {
            try
            {
                Serializer.XmlSerialize(this, path);
                // Only ever returns true; failures surface as the rethrown exception.
                return true;
            }
            catch
            {
                throw;
            }
        }

        public static AppConfig Read()
        {
            return Read(DefaultPath);
        }

        public static AppConfig Read(string path)
        {
            try
            {
                // A missing file yields default settings instead of an error, but a file that
                // exists and does not parse still throws.
                if (!File.Exists(path))
                    return new AppConfig();
                return Serializer.XmlDeserialize<AppConfig>(path);
            }
            catch
            {
                throw;
            }
        }
    }
}
