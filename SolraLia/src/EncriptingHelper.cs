/*
 * Stores an object as a file made of a random 16-byte salt followed by its BinaryFormatter
 * serialization, encrypted with AES. CreateCipher derives a 256-bit key and a 128-bit IV from the
 * key text and salt, using PBKDF2 with 10000 iterations. SaveToFile makes a fresh salt for each
 * save, and LoadFromFile reads the salt back to derive the same cipher. Both methods log errors
 * rather than throw.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

using LibCore;

namespace SolraLia
{
    /// <summary>
    /// Saves a serializable object to a file encrypted with a key text (AES, key and IV derived
    /// from the text and a random salt kept at the start of the file) and loads it back.
    /// </summary>
    public static class EncriptingHelper
    {
        const int c_SaltSize = 16;
        /// <summary>
        /// Changing the salt size or the iteration count makes earlier files unreadable, because
        /// loading derives its cipher from the same constants.
        /// </summary>
        const int c_Iterations = 10000;

        private static SymmetricAlgorithm CreateCipher(string a_Key, byte[] a_Salt)
        {
            Rfc2898DeriveBytes l_DeriveBytes = new Rfc2898DeriveBytes(a_Key, a_Salt, c_Iterations);
            Aes l_Aes = Aes.Create();
            // The key is taken before the IV. Successive GetBytes calls continue one derived
            // stream, so changing the order on either side gives a different key and IV.
            l_Aes.Key = l_DeriveBytes.GetBytes(32);
            l_Aes.IV = l_DeriveBytes.GetBytes(16);
            return l_Aes;
        }

        public static void SaveToFile(Object a_Object, string a_FullFileName, string a_Key)
        {
            try
            {
                byte[] l_Salt = new byte[c_SaltSize];
                using (RandomNumberGenerator l_Random = RandomNumberGenerator.Create())
                    l_Random.GetBytes(l_Salt);

                using (SymmetricAlgorithm l_Cipher = CreateCipher(a_Key, l_Salt))
                using (FileStream l_Stream = new FileStream(a_FullFileName, FileMode.Create, FileAccess.Write))
                {
                    // The salt is written unencrypted ahead of the ciphertext, so LoadFromFile can
                    // read it first.
                    l_Stream.Write(l_Salt, 0, l_Salt.Length);
                    // Disposing the CryptoStream writes the final padded block, which completes
                    // the file.
                    using (CryptoStream l_CryptoStream = new CryptoStream(l_Stream, l_Cipher.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        new BinaryFormatter().Serialize(l_CryptoStream, a_Object);
                    }
                }
            }
            catch (Exception E)
            {
                Log.Error("Error while saving an encrypted object to a file " + a_FullFileName, E);
            }
        }

        /// <summary>
        /// Returns null when the file cannot be read or was saved with another key.
        /// </summary>
        public static Object LoadFromFile(string a_FullFileName, string a_Key)
        {
            try
            {
                using (FileStream l_Stream = new FileStream(a_FullFileName, FileMode.Open, FileAccess.Read))
                {
                    byte[] l_Salt = new byte[c_SaltSize];
                    // A read of fewer than 16 bytes returns null without logging.
                    if (l_Stream.Read(l_Salt, 0, c_SaltSize) != c_SaltSize)
                        return null;

                    using (SymmetricAlgorithm l_Cipher = CreateCipher(a_Key, l_Salt))
                    using (CryptoStream l_CryptoStream = new CryptoStream(l_Stream, l_Cipher.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        // A wrong key usually fails the padding check during decryption. The
                        // exception lands in the catch below, which returns null.
                        return new BinaryFormatter().Deserialize(l_CryptoStream);
                    }
                }
            }
            catch (Exception E)
            {
                Log.Error("Error loading an encrypted object from a file " + a_FullFileName, E);
                return null;
            }
        }
    }
}
