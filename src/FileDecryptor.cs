/*
 * Decrypts an AES-encrypted file into memory and returns the plaintext bytes, using
 * RijndaelManaged defaults (CBC mode, PKCS7 padding, 128-bit block), the same settings
 * FileEncryptor.EncryptAES encrypts with. Any failure is logged and returned as an empty array.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class FileDecryptor
{
    public FileDecryptor()
    {
    }

    public static byte[] DecryptAES(string i_stringKey, string i_stringIV, string i_stringInputFileName)
    {
        int LOWBUFFERSIZE = 65536;

        try
        {
            UTF8Encoding encoding = new UTF8Encoding();
            // The UTF-8 byte counts set the sizes: the key must come to 16, 24 or 32 bytes and the
            // IV to 16, else creating the decryptor throws; e.g. 16 ASCII characters give 16
            // bytes.
            byte[] key = encoding.GetBytes(i_stringKey);
            byte[] IV = encoding.GetBytes(i_stringIV);

            byte[] byteDecrypt = null;

            using (var rijdal = new RijndaelManaged())
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (var fsInput = new FileStream(i_stringInputFileName, FileMode.Open, FileAccess.Read, FileShare.Read, LOWBUFFERSIZE, false))
                    {
                        using (CryptoStream cryptostream = new CryptoStream(fsInput, rijdal.CreateDecryptor(key, IV), CryptoStreamMode.Read))
                        {
                            byte[] Buffer = new byte[LOWBUFFERSIZE];
                            // Reads up to 64 KB at a time until Read returns 0; the padding on the
                            // last block is stripped before it reaches the buffer.
                            int iRead = cryptostream.Read(Buffer, 0, Buffer.Length);
                            while (iRead > 0)
                            {
                                ms.Write(Buffer, 0, iRead);
                                iRead = cryptostream.Read(Buffer, 0, Buffer.Length);
                            }
                            fsInput.Close();
                            ms.Flush();
                            cryptostream.Close();
                        }
                    }
                    ms.Close();
                    byteDecrypt = ms.ToArray();
                }
                rijdal.Clear();
            }

            return byteDecrypt;
        }
        catch (System.Exception ex)
        {
            // A wrong key or IV usually surfaces here as a padding CryptographicException.
            Debug.Log(i_stringInputFileName);
            Debug.LogError(ex);
        }
            
        return new byte[0];
    }

}
