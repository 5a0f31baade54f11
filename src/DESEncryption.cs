/*
 * Encrypts a string with DES under a key derived from a password, and decrypts it again. Encrypt
 * makes a random 8-byte IV and derives an 8-byte key from the password with PBKDF2, using the IV
 * as salt. It returns Base64 of the IV followed by the ciphertext. TryDecrypt decodes the Base64,
 * reads the first 8 bytes back as the IV, derives the same key and decrypts the rest as text.
 */
using System;
using System.Security.Cryptography;
using System.IO;

public class DESEncryption : IEncryption
{
    /// <summary>
    /// Both methods use this PBKDF2 iteration count, so changing it leaves earlier ciphertexts
    /// undecryptable.
    /// </summary>
    private const Int32 Iterations = 1000;

    public String Encrypt(String plainText, String password)
    {
        // Null plain text is rejected, but an empty string is accepted and still yields one padded
        // block after the IV.
        if (plainText == null)
        {
            throw new ArgumentNullException("plainText");
        }

        if (String.IsNullOrEmpty(password))
        {
            throw new ArgumentNullException("password");
        }

        var cipher = new DESCryptoServiceProvider();
        cipher.GenerateIV();

        // The IV is also the salt, so the decryptor can rebuild the key from the stored IV alone.
        var passwordHasher = new Rfc2898DeriveBytes(password, cipher.IV, Iterations);
        byte[] key = passwordHasher.GetBytes(8);

        using(var encrypted = new MemoryStream())
        {
            using(var cryptoStream = new CryptoStream(encrypted, cipher.CreateEncryptor(key, cipher.IV), CryptoStreamMode.Write))
            {
                // The IV is written to the underlying stream, not through the encryptor, so it is
                // stored in clear ahead of the ciphertext.
                encrypted.Write(cipher.IV, 0, cipher.IV.Length);
                byte[] dataToEncrypt = System.Text.Encoding.UTF8.GetBytes(plainText);
                cryptoStream.Write(dataToEncrypt, 0, dataToEncrypt.Length);
                // Writes the padded last block before the buffer is read, so the output is
                // complete.
                cryptoStream.FlushFinalBlock();

                return Convert.ToBase64String(encrypted.ToArray());
            }
        }
    }

    public Boolean TryDecrypt(String cipherText, String password, out String plainText) 
    {
        if (String.IsNullOrEmpty(cipherText) || String.IsNullOrEmpty(password))
        {
            plainText = String.Empty;

            return false;
        }

        try
        {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);

            using(var encrypted = new MemoryStream(cipherBytes))
            {
                var cipher = new DESCryptoServiceProvider();

                // Retrieve IV from memory stream.
                byte[] iv = new byte[8];
                // Reading the IV advances the stream, so the CryptoStream sees only the
                // ciphertext.
                encrypted.Read(iv, 0, iv.Length);

                var passwordHasher = new Rfc2898DeriveBytes(password, iv, Iterations);
                byte[] key = passwordHasher.GetBytes(8);

                using(var cryptoStream = new CryptoStream(encrypted, cipher.CreateDecryptor(key, iv), CryptoStreamMode.Read))
                {
                    using(var streamReader = new StreamReader(cryptoStream))
                    {
                        plainText = streamReader.ReadToEnd();

                        return true;
                    }
                }
            }
        }
        catch(Exception exception)
        {
            // Any exception, such as malformed Base64 or bad padding, is printed and reported as
            // false with an empty result.
            Console.WriteLine(exception);

            plainText = String.Empty;

            return false;
        }
    }
}
