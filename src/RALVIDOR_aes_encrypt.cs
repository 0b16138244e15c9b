/*
 * Encrypts one 16-byte block, given as hex text, with AES-128 in CBC mode under the class's static
 * key and IV. It returns the ciphertext as 32 lowercase hex characters. The public method forwards
 * to the private static worker. A CryptographicException makes the worker print its message and
 * return null.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace WpfApplication1
{
    public class RALVIDOR_aes_encrypt
    {
        public static readonly byte[] g_key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        public static readonly byte[] g_iv = { 0x12, 0xe8, 0x86, 0xe4, 0x2e, 0x3d, 0x39, 0x6e, 0xe7, 0x0d, 0xef, 0xc4, 0x74, 0x47, 0x5e, 0x75 };

        private int Test(string[] args)
        {
            // Beispiel plain text für AES128: 000102030405060708090a0b0c0d0e0f
            Encrypt128("000102030405060708090a0b0c0d0e0f", g_key, g_iv);
            return 0;
        }

        public string EncryptRALVIDOR(string anfrage)
        {
            // Beispiel plain text für AES128: 000102030405060708090a0b0c0d0e0f
            return Encrypt128(anfrage, g_key, g_iv);
        }


        private static string Encrypt128(string rawString, byte[] key, byte[] iv)
        {
            byte[] encrypted = new byte[16];
            string LoeschMich = "";
            string dieHex = "";
            // Each pass parses two hex characters into one byte; for example, i = 10 takes "0a" at
            // offset 20 and gives 10. Input that is null, non-hex or shorter than 32 characters
            // throws here, outside the try block, and characters beyond the first 32 are ignored.
            for(int i=0; i < encrypted.Length; i++ )
            {
                dieHex = rawString.Substring(i * 2, 2);
                encrypted[i] = Convert.ToByte(dieHex, 16);
            }

            try
            {
                // Create an RijndaelManaged object
                // with the specified key and IV.
                using (RijndaelManaged rijAlg = new RijndaelManaged())
                {
                    rijAlg.Key = key;
                    rijAlg.IV = iv;
                    rijAlg.Mode = CipherMode.CBC;
                    // The input is exactly one block, so zero padding adds nothing and the
                    // ciphertext is also 16 bytes; with CBC that single block is the encryption of
                    // the plaintext XORed with the IV.
                    rijAlg.Padding = PaddingMode.Zeros;
                    rijAlg.KeySize = 128;

                    // Create the streams used for encryption.
                    using (MemoryStream msEncrypt = new MemoryStream(encrypted))
                    {
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, rijAlg.CreateEncryptor(key, iv), CryptoStreamMode.Read))
                        {
                            encrypted = new BinaryReader(csEncrypt).ReadBytes(16);
                        }
                    }
                }
            }
            catch (CryptographicException e)
            {
                Console.WriteLine("A cryptographic error occurred: {0}", e.Message);
                return null;
            }

            for(int i=0; i < encrypted.Length; i++)
            {
                LoeschMich += encrypted[i].ToString("x2");
            }
            return LoeschMich;
        }
    }
}
