/*
 * Reads the application configuration and stores an encrypted connection string under "main" only
 * when none exists. It then bumps a run counter in the config items, saves, and prints the
 * decrypted connection string with the count. One Encryptioner does both Encode and Decode, so the
 * key and IV match.
 */
using System;
using VeldaTec.Framework.Common;
using VeldaTec.Framework.Encryption;

namespace VeldaTec.Framework.Example
{
    /// <summary>
    /// 读取程序目录下的 App.Config，保存加密的连接字符串和运行次数
    /// </summary>
    class Program
    {
        static void Main()
        {
            IEncryptioner encryptioner = new Encryptioner("example1", "example2");
            AppConfig config = AppConfig.Read();
            if (!config.ConnectionSettings.ContainsKey("main"))
            {
                config.ConnectionSettings["main"] = encryptioner.Encode("Server=localhost;Database=Proofs");
            }

            // The first run finds no "count" and writes 1; a stored 3 becomes 4.
            int count = config.Items.ContainsKey("count") ? (int)config.Items["count"] + 1 : 1;
            config.Items["count"] = count;
            config.Save();

            Console.WriteLine("Connection: {0}", encryptioner.Decode((string)config.ConnectionSettings["main"]));
            Console.WriteLine("Runs: {0}", count);
        }
    }
}
