// Replacement for Nova.Codec.KeyCodec.DataFileKeyCodec: a reversible cipher of its own (AES, keyed by
// _CustomEncryptKey), since the maker's cipher can't be had.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Nova.Codec.KeyCodec
{
    public static class DataFileKeyCodec
    {
        public static string _CustomEncryptKey = "";

        public static bool DecryptData(byte[] data, ref byte[] result)
        {
            if (data == null || data.Length < 16)
                return false;
            try
            {
                using (Aes aes = CreateAes())
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    result = decryptor.TransformFinalBlock(data, 0, data.Length);
                    return true;
                }
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        /// <summary>The same for callers that pass the result as <c>out</c>.</summary>
        public static bool DecryptData<T>(byte[] data, out T result) where T : class
        {
            byte[] plain = null;
            bool ok = DecryptData(data, ref plain);
            result = plain as T;
            return ok;
        }

        public static bool EncryptFile(string sourceFile, string destFile)
        {
            try
            {
                byte[] data = File.ReadAllBytes(sourceFile);
                using (Aes aes = CreateAes())
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    File.WriteAllBytes(destFile, encryptor.TransformFinalBlock(data, 0, data.Length));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool DecryptFile(string sourceFile, string destFile)
        {
            try
            {
                byte[] result = null;
                if (!DecryptData(File.ReadAllBytes(sourceFile), ref result))
                    return false;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(destFile)));
                File.WriteAllBytes(destFile, result);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(_CustomEncryptKey ?? ""));
                aes.Key = hash;
                byte[] iv = new byte[16];
                Array.Copy(hash, 16, iv, 0, 16);
                aes.IV = iv;
            }
            return aes;
        }
    }
}
