/*
 * Contract for turning a password into an encrypted string and back, with the key held in a
 * settable EncryptionKey property.
 */
namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Both methods take and return strings, so any encrypted bytes must be carried as text.
    /// </summary>
    public interface IEncryptor
    {
        /// <summary>
        /// Encrypts the specified password.
        /// </summary>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        string Encrypt(string password);
        /// <summary>
        /// Decrypts the specified encrypted password.
        /// </summary>
        /// <param name="encryptedPassword">The encrypted password.</param>
        /// <returns></returns>
        string Decrypt(string encryptedPassword);      
        /// <summary>
        /// Encryption key.
        /// </summary>
        string EncryptionKey { get; set; }
    }
}
