/*
 * Encrypts and decrypts strings with DES, using an eight-character ASCII key and IV, and carries
 * the ciphertext as base64 text. Key and IV must be set, either through the constructor or the
 * properties, before Encode or Decode is called.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace VeldaTec.Framework.Encryption
{
    public class Encryptioner : IEncryptioner
    {
        string key = string.Empty;
        string iv = string.Empty;

        public Encryptioner(string key, string iv)
        {
            Key = key;
            IV = iv;
        }

        public Encryptioner()
        {
        }

        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
                // Shorter keys are rejected and longer ones are cut to their first eight
                // characters, since DES takes an 8-byte key.
                if (key.Length < 8)
                {
                    throw new Exception("Key 必须为 8 位字符串!");
                }

                if (key.Length > 8)
                {
                    key = key.Substring(0, 8);
                }
            }
        }

        public string IV
        {
            get
            {
                return iv;
            }
            set
            {
                iv = value;
                // Unlike Key, a longer IV is kept whole.
                if (iv.Length < 8)
                {
                    throw new Exception("IV 必须为 8 位字符串!");
                }
            }
        }

        public string Encode(string data)
        {
            byte[] keys = Encoding.ASCII.GetBytes(key);
            byte[] ivs = Encoding.ASCII.GetBytes(iv);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream msmStream = new MemoryStream();
            CryptoStream csmStream = new CryptoStream(msmStream, des.CreateEncryptor(keys, ivs), CryptoStreamMode.Write);
            StreamWriter smWriter = new StreamWriter(csmStream);
            smWriter.Write(data);
            // The writer is flushed first so all the text reaches the crypto stream before
            // FlushFinalBlock pads and writes the last block.
            smWriter.Flush();
            csmStream.FlushFinalBlock();
            smWriter.Flush();

            // GetBuffer may be longer than the data, so only the first Length bytes are encoded.
            return Convert.ToBase64String(msmStream.GetBuffer(), 0, (int)msmStream.Length);
        }

        public string Decode(string data)
        {
            byte[] keys = Encoding.ASCII.GetBytes(key);
            byte[] ivs = Encoding.ASCII.GetBytes(iv);
            byte[] array;

            try
            {
                array = Convert.FromBase64String(data);

            }
            catch
            {
                // Input that is not valid base64 gives null; errors raised while decrypting are
                // not caught here and propagate.
                return null;
            }

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream msmStream = new MemoryStream(array);
            CryptoStream csmStream = new CryptoStream(msmStream, des.CreateDecryptor(keys, ivs), CryptoStreamMode.Read);
            StreamReader smReader = new StreamReader(csmStream);
            return smReader.ReadToEnd();
        }
    }


}
