/*
 * Encrypts one file into another with AES through RijndaelManaged defaults (CBC mode, PKCS7
 * padding, 128-bit block), producing the files that FileDecryptor.DecryptAES reads back with the
 * same key and IV strings. Key and IV are the UTF-8 bytes of their strings, so they must come to
 * 16, 24 or 32 bytes and to 16 bytes. Returns true once the output is complete, and false after
 * logging the exception message.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class FileEncryptor
{
    public FileEncryptor()
    {
    }

    public static bool EncryptAES(string i_stringKey, string i_stringIV, string i_stringInputFileName, string i_stringOutputFileName)
    {
        bool OPTİMİZE_BILGISAYAR=true;

        bool SADECE_FULL_FLUSH = true;

        // Buffer size, if you  are going to copy a large file..use larger size eg.  65536 or 81920
        int LOWBUFFERSIZE = 65536;
        try
        {
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] key = encoding.GetBytes(i_stringKey);
            byte[] IV = encoding.GetBytes(i_stringIV);

            if (OPTİMİZE_BILGISAYAR == false)
            {
                using (FileStream fsInput = new FileStream(i_stringInputFileName, FileMode.Open, FileAccess.Read, FileShare.Read, LOWBUFFERSIZE))
                {
                    using (FileStream fsEncrypted = new FileStream(i_stringOutputFileName, FileMode.Create, FileAccess.Write, FileShare.Write, LOWBUFFERSIZE))
                    {
                        using (var rijdal = new RijndaelManaged())
                        {
                            using (CryptoStream cryptostream = new CryptoStream(fsEncrypted, rijdal.CreateEncryptor(key, IV), CryptoStreamMode.Write))
                            {
                                byte[] bytearrayinput = new byte[fsInput.Length];
                                fsInput.Read(bytearrayinput, 0, (int)fsInput.Length); ;
                                cryptostream.Write(bytearrayinput, 0, bytearrayinput.Length);
                            }

                        }

                    }
                }
            }
            else
            {
                using (FileStream fsInput = new FileStream(i_stringInputFileName, FileMode.Open, FileAccess.Read, FileShare.Read, LOWBUFFERSIZE, false))
                {
                    // FileMode.Create truncates any existing output file, and FileShare.None keeps
                    // other openers out until the stream is disposed.
                    using (FileStream fsEncrypted = new FileStream(i_stringOutputFileName, FileMode.Create, FileAccess.Write, FileShare.None, LOWBUFFERSIZE, false))
                    {
                        using (var rijdal = new RijndaelManaged())
                        {
                            // Disposing the CryptoStream at the end of this block writes the final
                            // padded block; the ciphertext is only complete after that, so the
                            // return of true comes after all the using blocks have closed.
                            using (CryptoStream cryptostream = new CryptoStream(fsEncrypted, rijdal.CreateEncryptor(key, IV),CryptoStreamMode.Write))
                            {
                                if (SADECE_FULL_FLUSH == false)
                                {
                                    byte[] bytearrayinput = new byte[fsInput.Length];
                                    fsInput.Read(bytearrayinput, 0, (int)fsInput.Length);
                                    cryptostream.Write(bytearrayinput, 0, bytearrayinput.Length);
                                }
                                else
                                {

                                    byte[] buffer = new byte[LOWBUFFERSIZE];
                                    while (true)
                                    {
                                        // Copies in 64 KB chunks so the whole file is never held
                                        // in memory; e.g. a 150000-byte file is read as 65536,
                                        // 65536 and 18928 bytes, then 0 ends the loop, and since
                                        // 150000 is a multiple of 16, PKCS7 adds a full 16-byte
                                        // block, giving 150016 bytes of ciphertext.
                                        int read = fsInput.Read(buffer, 0, LOWBUFFERSIZE);
                                        if (read <= 0)
                                            break;
                                        cryptostream.Write(buffer, 0, read);
                                    }
                                }


                            }

                        }
                    }
                }
            }



            return true;
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
        }

        return false;
    }
}
