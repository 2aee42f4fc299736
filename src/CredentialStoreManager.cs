using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace YARDManager
{
    /// <summary>
    /// Holds the credential store and reads it from, or writes it to, an encrypted file.
    /// </summary>
    class CredentialStoreManager : INotifyPropertyChanged
    {
        private CredentialStore _credentialStore;
        public CredentialStore CredentialStore
        {
            get { return _credentialStore; }
            set { _credentialStore = value; }
        }

        // The passphrase of the store file: the one set in YARDMANAGER_CREDENTIAL_PASSPHRASE, else the
        // built-in one, with which the files saved so far are read.
        private readonly string _passphrase = Environment.GetEnvironmentVariable("YARDMANAGER_CREDENTIAL_PASSPHRASE") ?? "@@@@@";


        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }




        #endregion

        #region Persistence

        /// <summary>
        /// The file is built in layers: the store is serialized to XML, the XML bytes are turned
        /// into base64 text, that text is encrypted, and the raw cipher bytes are written.
        /// LoadFromFile undoes these layers in reverse order.
        /// </summary>
        public void SaveToFile(string path)
        {
            MemoryStream xmlStream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(CredentialStore));
            serializer.Serialize(xmlStream, _credentialStore);
            xmlStream.Flush();
            xmlStream.Close();
            // ToArray still returns the buffer after a MemoryStream has been closed.
            byte[] xmlBytes = xmlStream.ToArray();
            string xmlString = Convert.ToBase64String(xmlBytes);
            string encryptedString = EncryptString(xmlString, _passphrase);
            // EncryptString returns base64 text, so it is decoded here so that the file holds raw
            // bytes.
            byte[] encryptedBytes = Convert.FromBase64String(encryptedString);
            // FileMode.Create truncates an existing file.
            Stream fileStream = File.Open(path, FileMode.Create);
            fileStream.Write(encryptedBytes, 0, encryptedBytes.Length);
            fileStream.Close();
        }

        /// <summary>
        /// Replaces the in-memory store with the contents of the file. The store is assigned last,
        /// so any exception leaves the current store unchanged.
        /// </summary>
        public void LoadFromFile(string path)
        {

            MemoryStream encryptedStream = new MemoryStream();
            Stream fileStream = File.Open(path, FileMode.Open);

            fileStream.CopyTo(encryptedStream);
            encryptedStream.Close();
            encryptedStream.Flush();
            fileStream.Close();
            // The bytes are re-encoded as base64 only because DecryptString expects base64 text.
            string encryptedString = Convert.ToBase64String(encryptedStream.ToArray());
            string xmlString = DecryptString(encryptedString, _passphrase);
            // The decrypted text is the base64 of the XML bytes written by SaveToFile.
            byte[] xmlBytes = Convert.FromBase64String(xmlString);
            MemoryStream xmlStream = new MemoryStream(xmlBytes, false);
            XmlSerializer serializer = new XmlSerializer(typeof(CredentialStore));
            Console.WriteLine("Writing Employee Information");
            _credentialStore = (CredentialStore)serializer.Deserialize(XmlReader.Create(xmlStream));
            xmlStream.Close();
            
        }

        public string EncryptString(string Message, string Passphrase)
        {
            byte[] Results;
            UTF8Encoding UTF8 = new UTF8Encoding();

            // Step 1. We hash the passphrase using SHA256
            // and keep the first 192 bits, a valid key length
            // for the TripleDES encoder we use below

            SHA256 HashProvider = SHA256.Create();
            byte[] TDESKey = new byte[24];
            Array.Copy(HashProvider.ComputeHash(UTF8.GetBytes(Passphrase)), TDESKey, TDESKey.Length);

            // Step 2. Create a new TripleDESCryptoServiceProvider object
            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();

            // Step 3. Setup the encoder
            TDESAlgorithm.Key = TDESKey;
            // Encryption and decryption must keep the same mode, padding and key derivation, or
            // files saved earlier cannot be read.
            TDESAlgorithm.Mode = CipherMode.ECB;
            TDESAlgorithm.Padding = PaddingMode.PKCS7;

            // Step 4. Convert the input string to a byte[]
            byte[] DataToEncrypt = UTF8.GetBytes(Message);

            // Step 5. Attempt to encrypt the string
            try
            {
                ICryptoTransform Encryptor = TDESAlgorithm.CreateEncryptor();
                // PKCS7 always adds 1 to 8 bytes of padding, so 13 input bytes give 16 and 16 give
                // 24.
                Results = Encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
            }
            finally
            {
                // Clear the TripleDes and Hashprovider services of any sensitive information
                TDESAlgorithm.Clear();
                HashProvider.Clear();
            }

            // Step 6. Return the encrypted string as a base64 encoded string
            return Convert.ToBase64String(Results);
        }

        /// <summary>
        /// This is the inverse of EncryptString. Message must be base64 text produced with the same
        /// passphrase, and invalid base64 throws FormatException.
        /// </summary>
        public string DecryptString(string Message, string Passphrase)
        {
            byte[] Results;
            UTF8Encoding UTF8 = new UTF8Encoding();

            // Step 1. We hash the passphrase using SHA256
            // and keep the first 192 bits, a valid key length
            // for the TripleDES encoder we use below

            SHA256 HashProvider = SHA256.Create();
            byte[] TDESKey = new byte[24];
            Array.Copy(HashProvider.ComputeHash(UTF8.GetBytes(Passphrase)), TDESKey, TDESKey.Length);

            // Step 2. Create a new TripleDESCryptoServiceProvider object
            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();

            // Step 3. Setup the decoder
            TDESAlgorithm.Key = TDESKey;
            TDESAlgorithm.Mode = CipherMode.ECB;
            TDESAlgorithm.Padding = PaddingMode.PKCS7;

            // Step 4. Convert the input string to a byte[]
            byte[] DataToDecrypt = Convert.FromBase64String(Message);

            // Step 5. Attempt to decrypt the string
            try
            {
                ICryptoTransform Decryptor = TDESAlgorithm.CreateDecryptor();
                Results = Decryptor.TransformFinalBlock(DataToDecrypt, 0, DataToDecrypt.Length);
            }
            finally
            {
                // Clear the TripleDes and Hashprovider services of any sensitive information
                TDESAlgorithm.Clear();
                HashProvider.Clear();
            }

            // Step 6. Return the decrypted string in UTF8 format
            return UTF8.GetString(Results);
        }


        #endregion
    }
}
