using System;
using System.Text;
using System.Security.Cryptography;

namespace HR.Module{
        public class SecurityHelper
        {              //3Des加密的key
            private static String Encrypt3DESKey = "CHANGE_ME_24_BYTE_KEY_00";
            /// <summary>
            /// 3重DES加密字符串
            /// </summary>
            public static string Encrypt3DES(string str)
            {
                TripleDESCryptoServiceProvider dc = new TripleDESCryptoServiceProvider();
                dc.Key = Encoding.ASCII.GetBytes(Encrypt3DESKey);
                dc.Mode = CipherMode.ECB;
                ICryptoTransform ict = dc.CreateEncryptor();
                byte[] strBye = Encoding.ASCII.GetBytes(str??"");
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
                    strValue = Encoding.ASCII.GetString(ict.TransformFinalBlock(strBye, 0, strBye.Length));
                }
                catch { }
                return strValue;
            }

        }
}
