using System.IO;
using System.Security.Cryptography;

/// <summary>
/// One symmetric key and IV, made fresh by T when the instance is created, used for every
/// Encrypt and Decrypt of that instance. With RijndaelManaged that is AES: 256-bit key,
/// 128-bit block and IV, CBC mode, PKCS7 padding (the algorithm's defaults).
/// </summary>
public class SymmetricCryptography<T> where T : SymmetricAlgorithm, new()
{
    private readonly T algorithm = new T();

    public SymmetricCryptography()
    {
        algorithm.GenerateKey();
        algorithm.GenerateIV();
    }

    public byte[] Key
    {
        get { return algorithm.Key; }
        set { algorithm.Key = value; }
    }

    public byte[] IV
    {
        get { return algorithm.IV; }
        set { algorithm.IV = value; }
    }

    public byte[] Encrypt(byte[] data)
    {
        using (ICryptoTransform transform = algorithm.CreateEncryptor())
        {
            return transform.TransformFinalBlock(data, 0, data.Length);
        }
    }

    public byte[] Decrypt(byte[] data)
    {
        using (ICryptoTransform transform = algorithm.CreateDecryptor())
        {
            return transform.TransformFinalBlock(data, 0, data.Length);
        }
    }
}
