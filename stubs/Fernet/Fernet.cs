// Stand-in for the Fernet library V6Helper calls (no package registry serves it): Fernet tokens per
// the published spec — version 0x80, 8-byte big-endian timestamp, 16-byte IV, AES-128-CBC/PKCS7
// ciphertext, HMAC-SHA256 over all of that, the whole token base64url-encoded. The key is the
// base64url text of 32 bytes: signing key (first 16) then encryption key (last 16).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Cryptography
{
    public static class Fernet
    {
        public static string Encrypt(string key, string data)
        {
            byte[] k = Base64UrlDecode(key);
            CheckKey(k);
            byte[] iv = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(iv);
            byte[] cipher;
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform enc = aes.CreateEncryptor(Slice(k, 16, 16), iv))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(data);
                    cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
                }
            }
            long ts = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            MemoryStream ms = new MemoryStream();
            ms.WriteByte(0x80);
            for (int i = 7; i >= 0; i--)
                ms.WriteByte((byte)(ts >> (i * 8)));
            ms.Write(iv, 0, 16);
            ms.Write(cipher, 0, cipher.Length);
            byte[] signed = ms.ToArray();
            byte[] mac;
            using (HMACSHA256 hmac = new HMACSHA256(Slice(k, 0, 16)))
                mac = hmac.ComputeHash(signed);
            ms.Write(mac, 0, mac.Length);
            return Base64UrlEncode(ms.ToArray());
        }

        /// <summary>
        /// This stub takes no TTL and never checks the timestamp, so a token with a valid signature
        /// decrypts at any age. The Fernet spec lets a reader reject tokens older than a chosen
        /// TTL.
        /// </summary>
        public static string Decrypt(string key, string token)
        {
            byte[] k = Base64UrlDecode(key);
            CheckKey(k);
            byte[] t = Base64UrlDecode(token);
            if (t.Length < 1 + 8 + 16 + 16 + 32 || t[0] != 0x80)
                throw new CryptographicException("Invalid Fernet token");
            int signedLength = t.Length - 32;
            byte[] mac;
            using (HMACSHA256 hmac = new HMACSHA256(Slice(k, 0, 16)))
                mac = hmac.ComputeHash(t, 0, signedLength);
            int diff = 0;
            for (int i = 0; i < 32; i++)
                diff |= mac[i] ^ t[signedLength + i];
            if (diff != 0)
                throw new CryptographicException("Invalid Fernet token signature");
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform dec = aes.CreateDecryptor(Slice(k, 16, 16), Slice(t, 9, 16)))
                {
                    byte[] plain = dec.TransformFinalBlock(t, 25, signedLength - 25);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        static void CheckKey(byte[] k)
        {
            if (k.Length != 32)
                throw new ArgumentException("Fernet key must be 32 url-safe base64-encoded bytes");
        }

        static byte[] Slice(byte[] b, int offset, int count)
        {
            byte[] r = new byte[count];
            Buffer.BlockCopy(b, offset, r, 0, count);
            return r;
        }

        static string Base64UrlEncode(byte[] b)
        {
            return Convert.ToBase64String(b).Replace('+', '-').Replace('/', '_');
        }

        static byte[] Base64UrlDecode(string s)
        {
            string t = s.Replace('-', '+').Replace('_', '/');
            switch (t.Length % 4)
            {
                case 2: t += "=="; break;
                case 3: t += "="; break;
            }
            return Convert.FromBase64String(t);
        }
    }
}
