/*
 * Encrypts a string with DES in CBC mode with PKCS7 padding, using the UTF-8 bytes of key as both
 * key and IV, and returns Base64; DecryptDES undoes each step in reverse. DES needs 8 bytes for
 * each, so a key whose UTF-8 form is another length makes the encryptor or decryptor creation
 * throw.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES encoding of the save data.
/// </summary>
public static class StringEncryption
{
    public static string EncryptDES(string text, string key)
    {
        byte[] keyBytes = Encoding.UTF8.GetBytes(key);
        // Null text is encrypted as an empty string, which still yields one padded 8-byte block.
        byte[] input = Encoding.UTF8.GetBytes(text ?? string.Empty);
        using (DES des = DES.Create())
        {
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            using (ICryptoTransform encryptor = des.CreateEncryptor(keyBytes, keyBytes))
            {
                byte[] output = encryptor.TransformFinalBlock(input, 0, input.Length);
                return Convert.ToBase64String(output);
            }
        }
    }

    public static string DecryptDES(string text, string key)
    {
        if (string.IsNullOrEmpty(text))
        {
            // Because of this check, both null and "" come back as "" after a round trip.
            return string.Empty;
        }
        byte[] keyBytes = Encoding.UTF8.GetBytes(key);
        // Text that is not valid Base64 makes Convert.FromBase64String throw FormatException.
        byte[] input = Convert.FromBase64String(text);
        using (DES des = DES.Create())
        {
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            using (ICryptoTransform decryptor = des.CreateDecryptor(keyBytes, keyBytes))
            {
                byte[] output = decryptor.TransformFinalBlock(input, 0, input.Length);
                return Encoding.UTF8.GetString(output);
            }
        }
    }
}
