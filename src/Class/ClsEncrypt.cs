/*
 * Turns text into a string of decimal digits and back with DES, whose key and IV both come from
 * one MD5 hash of the mode and key, so equal text, key and mode always give equal digits.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 加密解密：DES 加密后每个字节写成三位数字；同一明文、密钥与模式总得到同一结果。
/// </summary>
public class ClsEncrypt
{
    private static ICryptoTransform MyTransform(string vKey, string vMode, bool vEncrypt)
    {
        // The 16-byte hash is split, with bytes 0 to 7 as the DES key and bytes 8 to 15 as the IV,
        // so the same vKey under another vMode gives other digits.
        byte[] myHash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(vMode + ":" + vKey));
        byte[] myKey = new byte[8];
        byte[] myIV = new byte[8];
        Array.Copy(myHash, 0, myKey, 0, 8);
        Array.Copy(myHash, 8, myIV, 0, 8);
        DES myDes = DES.Create();
        return vEncrypt ? myDes.CreateEncryptor(myKey, myIV) : myDes.CreateDecryptor(myKey, myIV);
    }

    public string EncryptToNum(string vText, string vKey, string vMode)
    {
        byte[] myData = Encoding.UTF8.GetBytes(vText);
        myData = MyTransform(vKey, vMode, true).TransformFinalBlock(myData, 0, myData.Length);
        StringBuilder myNum = new StringBuilder();
        foreach (byte b in myData)
        {
            // Each cipher byte becomes three digits, so 7 gives "007"; DES pads to 8-byte blocks,
            // so "hello" (5 bytes) gives 8 bytes and 24 digits.
            myNum.Append(b.ToString("000"));
        }
        return myNum.ToString();
    }

    /// <summary>
    /// 数字串不能解密时返回空字符串。
    /// </summary>
    public string DecryptorFromNum(string vNum, string vKey, string vMode)
    {
        try
        {
            // Digits past the last full group of three are ignored, and any bad input ends in the
            // catch: "123456" splits into "123" and "456", 456 is over 255, byte.Parse throws and
            // the result is "".
            byte[] myData = new byte[vNum.Length / 3];
            for (int i = 0; i < myData.Length; i++)
            {
                myData[i] = byte.Parse(vNum.Substring(i * 3, 3));
            }
            myData = MyTransform(vKey, vMode, false).TransformFinalBlock(myData, 0, myData.Length);
            return Encoding.UTF8.GetString(myData);
        }
        catch (Exception)
        {
            return "";
        }
    }

    public string Decryptor(string vNum, string vKey)
    {
        // Same as DecryptorFromNum with mode "1", the mode LoginDec also uses.
        return DecryptorFromNum(vNum, vKey, "1");
    }
}
