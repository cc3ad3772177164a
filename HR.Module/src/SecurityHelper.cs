/*
 * Static helper that encrypts a string to Base64 Triple DES ciphertext in ECB mode and decrypts
 * such text back; the key is loaded once, when the class is first used.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace HR.Module{
        public class SecurityHelper
        {              //3Des加密的key: the setting Encrypt3DESKey of the program's config, not a value in the code
            private static String Encrypt3DESKey = System.Configuration.ConfigurationManager.AppSettings["Encrypt3DESKey"];
            /// <summary>
            /// 3重DES加密字符串
            /// </summary>
            public static string Encrypt3DES(string str)
            {
                TripleDESCryptoServiceProvider dc = new TripleDESCryptoServiceProvider();
                // The key is the ASCII bytes of the setting, so its byte length must suit Triple
                // DES; this assignment sits outside any try, so an unsuitable key throws in both
                // methods.
                dc.Key = Encoding.ASCII.GetBytes(Encrypt3DESKey);
                dc.Mode = CipherMode.ECB;
                ICryptoTransform ict = dc.CreateEncryptor();
                // A null input is encrypted as an empty string; padding stays at the provider
                // default, PKCS7.
                byte[] strBye = Encoding.UTF8.GetBytes(str??"");
                return Convert.ToBase64String(ict.TransformFinalBlock(strBye, 0, strBye.Length));
            }
            /// <summary>
            /// 解密字符串
            /// </summary>
            public static string Decrypt3DES(string str)
            {
                TripleDESCryptoServiceProvider dc = new TripleDESCryptoServiceProvider();
                dc.Key = Encoding.ASCII.GetBytes(Encrypt3DESKey);
                dc.Mode = CipherMode.ECB;
                dc.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                ICryptoTransform ict = dc.CreateDecryptor();
                String strValue = "";
                try
                {
                    byte[] strBye = Convert.FromBase64String(str);
                    strValue = Encoding.UTF8.GetString(ict.TransformFinalBlock(strBye, 0, strBye.Length));
                }
                catch { }
                return strValue;
            }

        }
}
