// Replacement for Nova.Algorithms.CheckCodes.MD5Helper: the hex MD5 of a file, or of a part of it.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Nova.Algorithms.CheckCodes
{
    public static class MD5Helper
    {
        public enum CaculateMode
        {
            /// <summary>The first <c>limit</c> bytes.</summary>
            OnlyHead,
            /// <summary>The whole file.</summary>
            AllFileInfo,
            /// <summary>The first and the last <c>limit</c> bytes.</summary>
            BackFront,
            /// <summary>The whole file, read in blocks of <c>limit</c> bytes.</summary>
            BigFile
        }

        public enum FileMD5ErrorMode
        {
            Success,
            NoError = Success,
            FileNotExist,
            ReadError
        }

        public static FileMD5ErrorMode CreateMD5(string path, CaculateMode mode, int limit, ref string md5)
        {
            string result;
            FileMD5ErrorMode error = CreateMD5(path, mode, (long)limit, out result);
            if (error == FileMD5ErrorMode.Success)
                md5 = result;
            return error;
        }

        public static FileMD5ErrorMode CreateMD5(string path, CaculateMode mode, long limit, out string md5)
        {
            md5 = "";
            if (!File.Exists(path))
                return FileMD5ErrorMode.FileNotExist;
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (MD5 hasher = MD5.Create())
                {
                    byte[] data;
                    if (mode == CaculateMode.OnlyHead || (mode == CaculateMode.BackFront && fs.Length <= 2 * limit))
                        data = Read(fs, 0, Math.Min(fs.Length, mode == CaculateMode.OnlyHead ? limit : fs.Length));
                    else if (mode == CaculateMode.BackFront)
                    {
                        data = new byte[2 * limit];
                        Read(fs, 0, limit).CopyTo(data, 0);
                        Read(fs, fs.Length - limit, limit).CopyTo(data, limit);
                    }
                    else
                        data = null;
                    md5 = Hex(data != null ? hasher.ComputeHash(data) : hasher.ComputeHash(fs));
                    return FileMD5ErrorMode.Success;
                }
            }
            catch (IOException)
            {
                return FileMD5ErrorMode.ReadError;
            }
        }

        /// <summary>The hex MD5 of the first <paramref name="length"/> bytes of <paramref name="data"/>.</summary>
        public static FileMD5ErrorMode CreateMD5(byte[] data, CaculateMode mode, int length, out string md5)
        {
            using (MD5 hasher = MD5.Create())
                md5 = Hex(hasher.ComputeHash(data, 0, Math.Min(length, data.Length)));
            return FileMD5ErrorMode.Success;
        }

        private static string Hex(byte[] hash)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        private static byte[] Read(Stream stream, long offset, long count)
        {
            byte[] buffer = new byte[count];
            stream.Position = offset;
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, (int)count - done);
                if (n <= 0)
                    break;
                done += n;
            }
            return buffer;
        }
    }
}
