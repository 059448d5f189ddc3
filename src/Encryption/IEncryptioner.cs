/*
 * Contract for string encryption with a settable key and initialization vector.
 */
namespace VeldaTec.Framework.Encryption
{
    public interface IEncryptioner
    {
        string Key { get; set; }

        string IV { get; set; }

        string Encode(string data);

        string Decode(string data);
    }
}
