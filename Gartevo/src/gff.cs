/*
 * Static helpers for files, key=value settings, encryption and RTF conversion. The file helpers
 * create folders and text writers, save byte arrays to disk and read files back into memory.
 * ReadLine and ReadArrays pull values out of text lines, such as those DecryptFile returns when no
 * output file name is given. GenerateKey makes an 8-character key that EncryptAndCloseFile and
 * DecryptFile use for DES. FileSecurity adds deny-delete rules to a file's access list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Gartevo

{
    public static class gff
    {
        #region Shared

        #region Files
        /// <summary>
        /// Declares RtlZeroMemory from kernel32, which fills Length bytes starting at Destination
        /// with zeros; the caller must own that whole block.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "RtlZeroMemory")]
        public static extern bool ZeroMemory(IntPtr Destination, int Length);

        //Create a file
        public static StreamWriter CreateFile(ref StreamWriter oWriter, string sPath)
        {
            // Closes any writer passed in, deletes an existing file at sPath, then assigns a new
            // text writer to both the ref argument and the return value. On an IOException it
            // returns null, and the ref argument may still hold the closed writer or null. Other
            // exceptions, such as UnauthorizedAccessException, are not caught.
            try
            {
                if (oWriter != null)
                    oWriter.Close();
                if (File.Exists(sPath))
                {
                    System.IO.File.Delete(sPath);
                }
                oWriter = null;
                oWriter = System.IO.File.CreateText(sPath);

            }
            catch (IOException e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
            return oWriter;
        }

        //Create path
        public static bool CreatePath(string sPath)
        {

            // Returns true only when it created the directory. False means either that it already
            // existed or that creation failed, with the reason written to the console.
            try
            {
                // Determine whether the directory exists.
                if (Directory.Exists(sPath))
                {
                    Console.WriteLine("That path exists already.");
                    return false;
                }

                // Create the directory it does not exist.
                Directory.CreateDirectory(sPath);
                Console.WriteLine("The directory was created successfully at {0}.", Directory.GetCreationTime(sPath));

            }
            catch (Exception e)
            {
                Console.WriteLine("The process failed: {0}", e.ToString());
                return false;
            }
            finally { }
            return true;
        }

        public static void SaveFile(string sPath, string sFile, byte[] binData)
        {
            FileStream Fstream;

            // Null data writes nothing. sPath and sFile are joined by plain concatenation, so
            // sPath must end with a separator. FileMode.Create overwrites an existing file, and
            // CreatePath's false result for an existing folder is ignored.
            if (binData != null)
            {
                gff.CreatePath(sPath);

                Fstream = new FileStream(sPath + sFile, FileMode.Create);
                Fstream.Write(binData, 0, binData.Length);
                // hacemos flush del Stream y cerramos el fichero
                Fstream.Flush();
                Fstream.Close();
                Fstream.Dispose();
            }
        }

        public static string ViewPdf(byte[] binData, out string sPath)
        {
            // Uses a fixed folder and file name, so each call overwrites the previous file. The
            // folder comes back through sPath and only the file name is returned, so callers join
            // the two to open it.
            sPath = @"C:\temp_ala22\";
            string sFile = "tempAla22File.pdf";
            SaveFile(sPath, sFile, binData);

            return sFile;
        }

        public static void WriteLine(StreamWriter oWriter, string sLine)
        {
            // Skips null writers and writers whose BaseStream is null, as after closing, and
            // flushes each line so it reaches the file at once.
            if (oWriter != null)
            {
                if (oWriter.BaseStream != null)
                {
                    oWriter.WriteLine(sLine);
                    oWriter.Flush();
                }
            }
        }

        public static void WriteAllLines(StreamWriter oWriter, string[] sLines)
        {
            // Unlike WriteLine, these overloads do not check for a null writer and do not flush,
            // so lines stay buffered until the caller flushes or closes.
            foreach (string sLine in sLines)
            {
                if (oWriter.BaseStream != null)
                    oWriter.WriteLine(sLine);
            }
        }

        public static void WriteAllLines(StreamWriter oWriter, List<string> sLines)
        {
            foreach (string sLine in sLines)
            {
                if (oWriter.BaseStream != null)
                    oWriter.WriteLine(sLine);
            }
        }

        public static byte[] ConvertToMemory2(string sFileName)
        {
            FileStream fs;
            // Sizes the array to the file length and fills it with one Read call. It has no try
            // block, so errors opening the file reach the caller directly.
            fs = new FileStream(sFileName, FileMode.Open, FileAccess.Read);

            // Create a byte array of file length
            byte[] fileData = new byte[fs.Length];
            fs.Read(fileData, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            return fileData;
        }

        // this passes files to memory
        public static byte[] ConvertToMemory(string sFileName)
        {
            byte[] fileData = new byte[0];

            try
            {
                // BinaryReader.ReadBytes keeps reading until it has the requested count or reaches
                // end of file, and its result replaces the array allocated just before.
                FileStream fs = new FileStream(sFileName, FileMode.Open, FileAccess.Read);
                fileData = new byte[fs.Length];

                BinaryReader br = new BinaryReader(fs);

                // Create a byte array of file length
                fileData = br.ReadBytes((int)fs.Length);
                fs.Close();
                fs.Dispose();
                br.Close();

            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file, is rethrown to the caller.
                throw ex;
            }
            return fileData;
        }
        #endregion Files

        #region Interface
        //read a line from a list and
        public static string ReadLine(List<string> lLines, string sCode)
        {
            string sLine = "";
            string sValue = "";
            try
            {
                // Takes the first line that contains sCode anywhere, so a code inside a longer
                // key, like Port in PortB, matches whichever of those lines comes first. Double
                // quotes are removed and the text after the first '=' is trimmed: the line Server
                // = "db1" with code Server gives db1. A missing line, or one without '=', yields
                // an empty string.
                sLine = lLines.Find(item => item.IndexOf(sCode) > -1) ?? "";
                sLine = sLine.Replace(@"""", "");
                if (sLine.IndexOf("=") > -1)
                {
                    sValue = sLine.Substring(sLine.IndexOf("=") + 1);
                    sValue = sValue.Trim();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sValue;
        }

        //Retrieve arrays from files
        public static void ReadArrays(List<string> lLines, string sCode, ref string[] sArray1, char sSeparator = '#')
        {
            string sLine = "";
            try
            {
                // Splits the value found by ReadLine on the separator: "Ids = 1#2#3" gives 1, 2
                // and 3. A missing code gives a one-element array holding an empty string.
                sLine = ReadLine(lLines, sCode);
                sArray1 = sLine.Split(sSeparator);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Interface

        #region Encryption
        public static string GenerateKey()
        {
            // Takes the random 8-byte DES key and clears the top bit of each byte so every byte is
            // an ASCII code. ASCII.GetBytes in the encrypt and decrypt methods then turns the
            // string back into the same 8 bytes.
            DESCryptoServiceProvider desCrypto = (DESCryptoServiceProvider)DES.Create();
            return ASCIIEncoding.ASCII.GetString(Array.ConvertAll(desCrypto.Key, b => (byte)(b & 0x7F)));
        }

        public static void EncryptAndCloseFile(string sOutputFilename, string sKey, string sInputFilename)
        {
            // The argument order here (output, key, input) differs from DecryptFile (input,
            // output, key).
            FileStream fsInput = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
            FileStream fsEncrypted = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);
            fsEncrypted.SetLength(0);

            // The ASCII bytes of sKey serve as both key and IV, so sKey must encode to exactly 8
            // bytes; any other length makes the Key setter throw.
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //A 64 bit key and IV is required for this provider.
            //Set secret key For DES algorithm.
            DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            //Set initialization vector.
            DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

            //Create a DES encryptor from this instance
            ICryptoTransform desEncrypt = DES.CreateEncryptor();

            //Create Crypto Stream that transforms a stream using the encryption
            CryptoStream crStream = new CryptoStream(fsEncrypted, desEncrypt, CryptoStreamMode.Write);

            //Read contents of the specified file
            byte[] bytearrayinput = new byte[fsInput.Length];
            // The whole input file is read into memory before it is encrypted.
            fsInput.Read(bytearrayinput, 0, bytearrayinput.Length);
            //Write the encypted file content to the crypto Stream
            crStream.Write(bytearrayinput, 0, bytearrayinput.Length);
            // Closing the crypto stream writes the final padded block and closes fsEncrypted with
            // it; closing fsEncrypted first would lose that block.
            crStream.Close();

            fsInput.Close();
            fsEncrypted.Close();

            return;
        }

        public static string[] DecryptFile(string sInputFilename, string sOutputFilename, string sKey)
        {
            string[] lLines = null;
            // Uses the same key rule as EncryptAndCloseFile: sKey must encode to 8 ASCII bytes,
            // used as both key and IV.
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //A 64 bit key and IV is required for this provider.
            //Set secret key For DES algorithm.
            DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            //Set initialization vector.
            DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

            //Create a file stream to read the encrypted file back.
            FileStream fsread = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
            //Create a DES decryptor from the DES instance.
            ICryptoTransform desdecrypt = DES.CreateDecryptor();
            //Create crypto stream set to read and do a
            //DES decryption transform on incoming bytes.
            CryptoStream cryptostreamDecr = new CryptoStream(fsread, desdecrypt, CryptoStreamMode.Read);
            // The decrypted bytes are read as text. With the wrong key, ReadToEnd can throw
            // CryptographicException on bad padding.
            string result = new StreamReader(cryptostreamDecr).ReadToEnd();
            cryptostreamDecr.Close();

            // With an output name, the text is saved there and the method returns null. With a
            // null or empty name, the text is written to kk.txt in the current directory, read
            // back as lines, and the file is deleted before the lines are returned.
            if (!string.IsNullOrEmpty(sOutputFilename))
            {
                //Print out the contents of the decrypted file.
                StreamWriter fsDecrypted = new StreamWriter(sOutputFilename);
                fsDecrypted.Write(result);
                fsDecrypted.Flush();
                fsDecrypted.Close();
            }
            else
            {
                sOutputFilename = "kk.txt";
                StreamWriter fsDecrypted = new StreamWriter(sOutputFilename);
                fsDecrypted.Write(result);
                fsDecrypted.Flush();
                fsDecrypted.Close();
                lLines = File.ReadAllLines(sOutputFilename);
                File.Delete(sOutputFilename);
            }

            return lLines;
        }

        public static void FileSecurity(string sfileName)
        {

            // Adds a deny-Delete rule for every account in the file's explicit and inherited rules
            // except BUILTIN\Administrators, then writes the list back. Deny entries are evaluated
            // before allows, so those accounts can no longer delete the file. An identity that
            // cannot be mapped to an account name makes Translate throw.
            FileSecurity fSecurity = File.GetAccessControl(sfileName);
            AuthorizationRuleCollection acl = fSecurity.GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier));

            foreach (FileSystemAccessRule ace in acl)
            {
                System.Security.Principal.NTAccount fileAccount = ace.IdentityReference.Translate(typeof(System.Security.Principal.NTAccount)) as System.Security.Principal.NTAccount;

                if (fileAccount.Value != @"BUILTIN\Administrators")
                {
                    fSecurity.AddAccessRule(new FileSystemAccessRule(fileAccount.Value, FileSystemRights.Delete, AccessControlType.Deny));
                }
            }
            File.SetAccessControl(sfileName, fSecurity);
        }

        #endregion Encryption

        #region Formats
        public static string FormatAsRTF(string DirtyText)
        {
            // Uses a RichTextBox only as a converter: plain text goes in through Text and the RTF
            // markup comes out of Rtf.
            RichTextBox temp = new RichTextBox();
            temp.Text = DirtyText;

            return temp.Rtf;
        }
        public static string FormatAsNormalText(string DirtyText)
        {
            RichTextBox temp = new RichTextBox();
            // Works the other way: Rtf parses the markup and Text returns the plain text. Input
            // that is not valid RTF makes the Rtf setter throw ArgumentException.
            temp.Rtf = DirtyText;

            return temp.Text;
        }

        #endregion
        #endregion

    } //end_class
} // end_namespace
