/*
 * A password-based text encryption contract in which decryption reports failure by returning
 * false.
 */
using UnityEngine;

public interface IEncryption 
{
  string Encrypt (string plainText, string password);
  bool TryDecrypt (string cipherText, string password, out string plainText);
}
