using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Ixtalix.DBUtility {
    public class DESEncrypt {
        private const string Key = "Ixtalix";

        public static string Encrypt(string Text) {
            DESCryptoServiceProvider des = CreateProvider();
            byte[] inputByteArray = Encoding.UTF8.GetBytes(Text);
            using (MemoryStream ms = new MemoryStream()) {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write)) {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                }
                StringBuilder ret = new StringBuilder();
                foreach (byte b in ms.ToArray()) {
                    // The output is uppercase hex, two characters per byte. With the default PKCS7
                    // padding, a 5-byte input fills one 8-byte block and gives 16 characters.
                    ret.AppendFormat("{0:X2}", b);
                }
                return ret.ToString();
            }
        }

        public static string Decrypt(string Text) {
            DESCryptoServiceProvider des = CreateProvider();
            // Each byte is read from two hex characters. An odd trailing character is dropped and
            // non-hex characters throw FormatException. Damaged input, or input made with a
            // different Key, makes FlushFinalBlock throw.
            byte[] inputByteArray = new byte[Text.Length / 2];
            for (int x = 0; x < inputByteArray.Length; x++) {
                inputByteArray[x] = Convert.ToByte(Text.Substring(x * 2, 2), 16);
            }
            using (MemoryStream ms = new MemoryStream()) {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write)) {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        private static DESCryptoServiceProvider CreateProvider() {
            // The 16-byte MD5 of Key is split: bytes 0 to 7 become the DES key and bytes 8 to 15
            // the IV. Changing Key makes every value encrypted before unreadable.
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Key));
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] key = new byte[8];
            byte[] iv = new byte[8];
            Array.Copy(hash, 0, key, 0, 8);
            Array.Copy(hash, 8, iv, 0, 8);
            des.Key = key;
            des.IV = iv;
            return des;
        }
    }
}
