using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts saved values with AES-GCM under a key made from the salt. The text is Base64 of
/// nonce + tag + cipher, so each call gives a different text and a wrong salt or an edited value
/// throws CryptographicException instead of returning something else.
/// </summary>
public class EnDec
{
    private const int miNonceSize = 12;
    private const int miTagSize = 16;

    public string Encrypt(string value, string salt)
    {
        byte[] plain = Encoding.UTF8.GetBytes(value ?? string.Empty);
        byte[] data = new byte[miNonceSize + miTagSize + plain.Length];
        Span<byte> nonce = data.AsSpan(0, miNonceSize);
        RandomNumberGenerator.Fill(nonce);

        using (AesGcm aes = new AesGcm(GetKey(salt), miTagSize))
        {
            aes.Encrypt(nonce, plain, data.AsSpan(miNonceSize + miTagSize), data.AsSpan(miNonceSize, miTagSize));
        }
        return Convert.ToBase64String(data);
    }

    /// <summary>
    /// An empty text, which Preferences reads as "never set", decrypts to an empty text.
    /// </summary>
    public string Decrypt(string value, string salt)
    {
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }

        byte[] data = new byte[value.Length];
        int iLength;
        if (!Convert.TryFromBase64String(value, data, out iLength) || iLength < miNonceSize + miTagSize)
        {
            throw new CryptographicException("Not a value written by EnDec.");
        }

        byte[] plain = new byte[iLength - miNonceSize - miTagSize];
        using (AesGcm aes = new AesGcm(GetKey(salt), miTagSize))
        {
            aes.Decrypt(data.AsSpan(0, miNonceSize), data.AsSpan(miNonceSize + miTagSize, plain.Length), data.AsSpan(miNonceSize, miTagSize), plain);
        }
        return Encoding.UTF8.GetString(plain);
    }

    private static byte[] GetKey(string salt)
    {
        return SHA256.HashData(Encoding.UTF8.GetBytes(salt ?? string.Empty));
    }
}
