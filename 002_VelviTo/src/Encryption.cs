/*
 * Encrypts a string with DES and returns Base64 text, and Decrypt reverses that. Both methods
 * derive the DES key and IV from the UTF-8 bytes of the key string through ResizeBytesArray, so
 * Decrypt only restores the text when given the key string used by Encrypt. Plain text is UTF-8
 * encoded before encryption and decoded as UTF-8 after decryption. An empty input string returns
 * an empty string in both directions without touching the cipher.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;


namespace VelviTo
{
    public class Encryption
    {
        public Encryption()
        {
        }

        /// <summary>
        /// DESアルゴリズムで暗号化
        /// 暗号化した文字列を戻り値にします。
        /// </summary>
        /// <param name="str">暗号化する文字列</param>
        /// <param name="key">keyから生成するため、長さはどんなでもよい</param>
        /// <returns>暗号化した文字列</returns>
        public static string Encrypt(string str, string key)
        {
            if (str == string.Empty)
            {
                return string.Empty;
            }

            byte[] bytStr = System.Text.Encoding.UTF8.GetBytes(str);

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            //keyを操作して、bytKeyのサイズ（byte配列）を調整しています。

            byte[] bytKeyOrigin = System.Text.Encoding.UTF8.GetBytes(key);
            // The key string may have any length because it is fitted to the provider's sizes; DES
            // key and IV are both 8 bytes, so the same folded bytes become both.
            des.Key = ResizeBytesArray(bytKeyOrigin, des.Key.Length);
            des.IV = ResizeBytesArray(bytKeyOrigin, des.IV.Length);

            //暗号化したデータを書き出すためのストリーム
            MemoryStream msEncrypt = new MemoryStream();

            //DES暗号化オブジェクトを作成
            ICryptoTransform encryptor = des.CreateEncryptor();

            //書き込むためのCryptoStreamを作る
            CryptoStream csEncrypt = new CryptoStream(
                msEncrypt, encryptor, CryptoStreamMode.Write);

            //暗号化されたデータを書き出す
            csEncrypt.Write(bytStr, 0, bytStr.Length);
            //最後の調整
            csEncrypt.FlushFinalBlock();

            //byteの配列を取得する
            byte[] bytEncrypted = msEncrypt.ToArray();

            //閉じる
            csEncrypt.Close();
            msEncrypt.Close();

            //byteの配列を文字列に変える
            return Convert.ToBase64String(bytEncrypted);
        }

        /// <summary>
        /// DESで暗号化された文字列を復号化します。
        /// 復号化した文字列を戻り値にします。
        /// </summary>
        /// <param name="str">復号化する文字列</param>
        /// <param name="key">暗号化キーと同じキーを指定</param>
        /// <returns>復号化した文字列</returns>
        public static string Decrypt(string str, string key)
        {
            if (str == string.Empty)
            {
                return string.Empty;
            }

            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

            //keyを操作して、bytKeyのサイズ（byte配列）を調整しています。

            byte[] bytKeyOrigin = System.Text.Encoding.UTF8.GetBytes(key);
            // Must derive the key and IV exactly as Encrypt does, or the decrypted bytes will not
            // match the original text.
            DES.Key = ResizeBytesArray(bytKeyOrigin, DES.Key.Length);
            DES.IV = ResizeBytesArray(bytKeyOrigin, DES.IV.Length);

            //復号化するデータをbyteの配列に変換する
            byte[] bytEncrypted = Convert.FromBase64String(str);

            //復号化するデータを読み込むためのストリーム
            MemoryStream msDesEncrypted = new MemoryStream(bytEncrypted);

            //復号化する
            ICryptoTransform decryptor = DES.CreateDecryptor();

            //読み込むためのCryptoStreamを作る
            CryptoStream csDecrypt = new CryptoStream(
                msDesEncrypted, decryptor, CryptoStreamMode.Read);

            //StreamReaderを作り、一気に読み込む
            StreamReader Reader = new StreamReader(csDecrypt, System.Text.Encoding.UTF8);
            // Reads the whole decrypted stream as UTF-8; input that is not valid Base64 has
            // already thrown FormatException at Convert.FromBase64String.
            string plainText = Reader.ReadToEnd();

            //閉じる
            Reader.Close();
            csDecrypt.Close();
            msDesEncrypted.Close();

            return plainText;
        }

        /// <summary>
        /// byte配列のサイズを調整します。
        /// keyがキーの長さより短い場合は、先頭から埋めていきます。
        /// keyがキーの長さより長い場合は、key内の同じ位置の文字はXOR演算をします。
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="newSize"></param>
        /// <returns></returns>
        static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            // The result is always exactly newSize bytes.
            byte[] newBytes = new byte[newSize];

            // A key no longer than newSize is copied to the start and the rest stays zero; a
            // 3-byte key in an 8-byte array fills positions 0 to 2 and leaves 3 to 7 as 0.
            if (bytes.Length <= newSize)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[i] = bytes[i];
                }
                return newBytes;
            }
            
            // A longer key is folded: byte i is XORed into position i mod newSize, so a 10-byte
            // key fitted into 8 positions XORs its bytes 8 and 9 onto positions 0 and 1.
            int j = 0;

            for (int i = 0; i < bytes.Length; i++)
            {
                newBytes[j++] ^= bytes[i];

                if (j >= newBytes.Length)
                {
                    j = 0;
                }
            }
            return newBytes;
        }
    }
}
