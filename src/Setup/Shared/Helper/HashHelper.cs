/*
 * Computes MD5 digests as lowercase hexadecimal strings 32 characters long.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IHashHelper
    {
        string GetMd5FileHash(string filename);
        string GetMd5Hash(Stream stream);
    }

    public class HashHelper : IHashHelper
    {
        public string GetMd5FileHash(string filename)
        {
            using (var stream = File.OpenRead(filename))
                return GetMd5Hash(stream);
        }

        public string GetMd5Hash(Stream stream)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
        }
    }
}
