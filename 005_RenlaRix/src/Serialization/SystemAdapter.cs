/*
 * Saves and loads generic lists as XML or binary files, and provides XML Encryption helpers for
 * elements in the "Employee" namespace. Each XmlSerializer is built with the Obj string as its
 * default namespace, serializes into a MemoryStream first, and the writers then copy that text
 * line by line into the file while stamping the assembly version beside the root xmlns. The split
 * writers measure the serialized size and either write one file or cut the list into numbered
 * parts, each written through the single-file writers. Every writer holds the shared fileLock,
 * while readers take no lock. The Employee branches that call Encrypt and Decrypt are chosen by
 * the local crypt_or flag.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;


using RenlaRix.Data;
using RenlaRix.UserResources;


using RenlaRix.Logging;


using StdCrypto = System.Security.Cryptography;


namespace RenlaRix.Serialization
{

    /// <summary>
    /// Static helpers only; apart from fileLock no state is shared, so nothing here needs an
    /// instance.
    /// </summary>
    class SystemAdapter 
    {
        // One lock for every save, so two threads never write a file at the same time.
        private static readonly object fileLock = new object();
        
#region 20.03.2009 encrypt/decrypt

           /// <summary>
           /// Replaces each element named ElementName in the "Employee" namespace with an
           /// EncryptedData element holding its ciphertext; "*" selects every element in that
           /// namespace. The algorithm type, and for Rijndael the key size, chooses the
           /// EncryptionMethod URI written beside the cipher.
           /// </summary>
           static public void Encrypt(XmlDocument Doc, string ElementName, StdCrypto::SymmetricAlgorithm Key)
        {

            // Check the arguments.  
            if (Doc == null)
                throw new ArgumentNullException
                    ("Doc");
            if (ElementName == null)
                throw new ArgumentNullException
                    ("ElementToEncrypt");
            if (Key == null)
                throw new ArgumentNullException("Alg");

            // ToList snapshots the live node list first, because ReplaceElement changes the
            // document and a live XmlNodeList would shift under the loop.
            foreach (XmlElement ElementToEncrypt in Doc.GetElementsByTagName(ElementName, "Employee").Cast<XmlElement>().ToList())
            {
                if (ElementToEncrypt == null)
                    throw new XmlException("The specified element was not found");

                EncryptedXml eXml = new EncryptedXml();

                // The false argument encrypts the whole element, tag included, not only its
                // content.
                byte[] encryptedElement = eXml.EncryptData(ElementToEncrypt, Key, false);

                EncryptedData edElement = new EncryptedData();
                // Element type marks the decrypted bytes as a complete element rather than element
                // content.
                edElement.Type = EncryptedXml.XmlEncElementUrl;

                string encryptionMethod = null;

                if (Key is TripleDES)
                {
                    encryptionMethod = EncryptedXml.XmlEncTripleDESUrl;
                }
                else if (Key is DES)
                {
                    encryptionMethod = EncryptedXml.XmlEncDESUrl;
                }
                else if (Key is Rijndael)
                {
                    // Rijndael maps to the AES URIs by key size: a 32-byte key gives KeySize 256
                    // and XmlEncAES256Url.
                    switch (Key.KeySize)
                    {
                        case 128:
                            encryptionMethod = EncryptedXml.XmlEncAES128Url;
                            break;
                        case 192:
                            encryptionMethod = EncryptedXml.XmlEncAES192Url;
                            break;
                        case 256:
                            encryptionMethod = EncryptedXml.XmlEncAES256Url;
                            break;
                    }
                }
                else
                {
                    // Throw an exception if the transform is not in the previous categories
                    throw new CryptographicException
                        ("The specified algorithm is not supported for XML Encryption.");
                }

                edElement.EncryptionMethod = new EncryptionMethod(encryptionMethod);

                edElement.CipherData.CipherValue = encryptedElement;

                // false again means the entire element is swapped for the EncryptedData, matching
                // the whole-element encryption above.
                EncryptedXml.ReplaceElement(ElementToEncrypt, edElement, false);

            }

        }
        /// <summary>
        /// Undoes Encrypt: each EncryptedData element is parsed, decrypted with Alg and replaced in
        /// place by the resulting XML, so Alg must carry the key used to encrypt.
        /// </summary>
        static public void Decrypt(XmlDocument Doc, StdCrypto::SymmetricAlgorithm Alg)
        {
            // Check the arguments.  
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            if (Alg == null)
                throw new ArgumentNullException("Alg");

           
            // Matched by tag name; the snapshot is needed because ReplaceData removes the very
            // nodes being iterated.
            foreach (XmlElement elem in Doc.GetElementsByTagName("EncryptedData").Cast<XmlElement>().ToList())
            {
                EncryptedData edElement = new EncryptedData();
                if (elem == null)
                    throw new XmlException("The EncryptedData element was not found.");

                edElement.LoadXml(elem);

                EncryptedXml eXml = new EncryptedXml();

                byte[] decryptedElement = eXml.DecryptData(edElement, Alg);

                eXml.ReplaceData(elem, decryptedElement);
            }
        }

        

#endregion



        /// <summary>
        /// Puts with in place of the first entry whose ID equals pin.ID and stops; with no match
        /// the list is unchanged, and only the first of duplicate IDs is replaced.
        /// </summary>
        public static void  FindAndReplace(List<Employee> hash, Employee pin, Employee with)
        {
            for (int z = 0; z < hash.Count; z++)
            {
                if (hash[z].ID == pin.ID)
                {
                    hash[z] =with;
                    break;
                }
            }
        }

        #region Генерик просого запиимания типа в xml файл 
        

        /// <summary>
        /// Reads a list written by ListXmlSerialize; Obj must be the same default namespace used
        /// when writing, otherwise the root element does not match and Deserialize throws.
        /// </summary>
        public static void ListXmlDeserialize<T>(out List<T> list, string Obj, string fileName)
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<T>), Obj);
            // FileShare.Read lets other readers open the file at the same time; this method takes
            // no lock.
            Stream fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);



            #region 20.03.2009 decrypt update
            RenlaRix.MyRegistry.Handler mesReg = new RenlaRix.MyRegistry.Handler();
            bool crypt_or = false;
            // An empty or "False" registry value "code" maps to false, anything else to true.
            if (mesReg.GetValue1("code").Length == 0 || mesReg.GetValue1("code") == "False")
            { crypt_or = false; }
            else { crypt_or = true; }

            crypt_or = false;
            // The decrypting path exists only for Employee lists and is taken only when crypt_or
            // is true at this point.
            if (Obj == "Employee")
            {
                if (crypt_or)
                {
                    XmlDocument Doc = new XmlDocument();
                    // With no resolver, loading fetches no external DTDs or entities;
                    // PreserveWhitespace keeps the text exactly as stored.
                    Doc.XmlResolver = null;
                    Doc.PreserveWhitespace = true;
                    Doc.Load(fStream);

                    RijndaelManaged rijnKey = new RijndaelManaged();

                    UnicodeEncoding byteConverterRijn = new UnicodeEncoding();
                    // Builds a 32-byte AES key from the UTF-16 bytes of the machine name, cut off
                    // after 32 and padded with 1s: a six-letter name fills 12 bytes and leaves 20
                    // ones. The writer derives the key the same way, so the key matches only on a
                    // machine with the same name.
                    Byte[] KeyByte = new byte[32];
                    byte[] byteSource = byteConverterRijn.GetBytes(Environment.MachineName);
                    for (int i = 0; i < KeyByte.Length; i++)
                    {
                        if (i < byteSource.Length)
                        {
                            KeyByte[i] = byteSource[i];
                        }
                        else
                        {
                            KeyByte[i] = 1;
                        }
                    }

                    rijnKey.Key = KeyByte;
                    try
                    {
                        // Any failure here is ignored, and the document is deserialized in
                        // whatever state Decrypt left it.
                        Decrypt(Doc, rijnKey);
                    }
                    catch
                    { }
                    // The decrypted document is saved to memory and rewound, so XmlSerializer
                    // reads the plaintext rather than the original file stream.
                    MemoryStream mss = new MemoryStream();
                    Doc.Save(mss);
                    mss.Position = 0;
                    list = (List<T>)xs.Deserialize(mss);

                    mss.Close();
                    fStream.Close();
                    return;
                }

            }
            #endregion 


            // The finally closes the file even when the XML does not fit T or Obj and Deserialize
            // throws.
            try
            {
                list = (List<T>)xs.Deserialize(fStream);
            }
            finally
            {
                fStream.Close();
            }
        }
        /// <summary>
        /// Same as the file overload but over a caller-supplied stream, such as an embedded
        /// resource; the stream is closed here after a successful read, so callers must not reuse
        /// it.
        /// </summary>
        public static void ListXmlDeserialize<T>(out List<T> list, string Obj, Stream fStream)
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<T>), Obj);



            #region 20.03.2009 decrypt update
            RenlaRix.MyRegistry.Handler mesReg = new RenlaRix.MyRegistry.Handler();
            bool crypt_or = false;
            if (mesReg.GetValue1("code").Length == 0 || mesReg.GetValue1("code") == "False")
            { crypt_or = false; }
            else { crypt_or = true; }

            crypt_or = false;
            if (Obj == "Employee")
            {
                if (crypt_or)
                {
                    XmlDocument Doc = new XmlDocument();
                    Doc.XmlResolver = null;
                    Doc.PreserveWhitespace = true;
                    Doc.Load(fStream);

                    RijndaelManaged rijnKey = new RijndaelManaged();

                    UnicodeEncoding byteConverterRijn = new UnicodeEncoding();
                    Byte[] KeyByte = new byte[32];
                    byte[] byteSource = byteConverterRijn.GetBytes(Environment.MachineName);
                    for (int i = 0; i < KeyByte.Length; i++)
                    {
                        if (i < byteSource.Length)
                        {
                            KeyByte[i] = byteSource[i];
                        }
                        else
                        {
                            KeyByte[i] = 1;
                        }
                    }

                    rijnKey.Key = KeyByte;
                    try
                    {
                        Decrypt(Doc, rijnKey);
                    }
                    catch
                    { }
                    MemoryStream mss = new MemoryStream();
                    Doc.Save(mss);
                    mss.Position = 0;
                    list = (List<T>)xs.Deserialize(mss);
                    mss.Close();
                    fStream.Close();
                    return;
                }

            }
            #endregion 


            list = (List<T>)xs.Deserialize(fStream);


            fStream.Close();
        }

        #endregion
        #region Генерик Разделение и сохранение списка xml


        /// <summary>
        /// Writes list through ListXmlSerialize, splitting it across numbered files when its XML
        /// exceeds 7340032 bytes; the whole list is serialized once into memory only to measure it,
        /// then again for each part.
        /// </summary>
        public static void ListSplitXmlSerialize<T>(List<T> list, string Obj, string fileName)
        {
            object syncRoot = fileLock;
            // fileLock is taken here and again inside ListXmlSerialize; Monitor is reentrant for
            // the same thread, so the nested Enter does not deadlock.
            Monitor.Enter(syncRoot);
            {
            try
            {

                XmlSerializer xs = new XmlSerializer(typeof(List<T>), Obj);
                MemoryStream mem = new MemoryStream();
                xs.Serialize(mem, list);
                // Counts 7340032-byte chunks, rounded up: 15,000,000 bytes gives about 2.04, so t
                // = 3.
                decimal t = Decimal.Ceiling((decimal)mem.Length / 7340032);

                mem.Close();

                // A t of 1 means the list fits in one part, which is written under the original
                // name.
                if (t > 1)
                {
                    // Items per part, rounded down: 100 items with t = 3 gives l = 33.
                    decimal l = Decimal.Floor(list.Count / t);
                    ;
                    // Runs t + 1 times so the remainder lands in a final part: with l = 33 and 100
                    // items, parts start at 0, 33, 66 and 99, and the last one holds one item.
                    for (int j = 0; j <= t; j++)
                    {
                        List<T> tlist;
                        // A part that would run past the end of the list takes only what is left.
                        if ((j + 1) * l > list.Count)
                        {
                            tlist = list.GetRange(j * (int)(l), list.Count - (j * (int)(l)));

                        }
                        else
                        {
                            tlist = list.GetRange(j * (int)(l), (int)(l));
                        }
                        // Part j goes to the name with ".xml" replaced by "_j+1.xml", so staff.xml
                        // becomes staff_1.xml to staff_4.xml; Replace changes every ".xml" in the
                        // path.
                        ListXmlSerialize<T>(tlist, Obj, fileName.Replace(".xml", "_" + (j + 1).ToString() + ".xml"));

                    }

                }
                else
                {
                    ListXmlSerialize<T>(list, Obj, fileName);

                }

            }
            finally
            {
                 Monitor.Exit(syncRoot);
            }
            }
        }
        /// <summary>
        /// Same split logic, but each part goes through ListXmlSerializeNoEncode, which has no
        /// Employee encryption branch.
        /// </summary>
        public static void ListSplitXmlSerializeNoEncode<T>(List<T> list, string Obj, string fileName)
        {
            object syncRoot = fileLock;
            Monitor.Enter(syncRoot);
            {
                try
                {

                    XmlSerializer xs = new XmlSerializer(typeof(List<T>), Obj);
                    MemoryStream mem = new MemoryStream();
                    xs.Serialize(mem, list);
                    decimal t = Decimal.Ceiling((decimal)mem.Length / 7340032);

                    mem.Close();

                    if (t > 1)
                    {
                        decimal l = Decimal.Floor(list.Count / t);
                        ;
                        for (int j = 0; j <= t; j++)
                        {
                            List<T> tlist;
                            if ((j + 1) * l > list.Count)
                            {
                                tlist = list.GetRange(j * (int)(l), list.Count - (j * (int)(l)));

                            }
                            else
                            {
                                tlist = list.GetRange(j * (int)(l), (int)(l));
                            }
                            ListXmlSerializeNoEncode<T>(tlist, Obj, fileName.Replace(".xml", "_" + (j + 1).ToString() + ".xml"));

                        }

                    }
                    else
                    {
                        ListXmlSerializeNoEncode<T>(list, Obj, fileName);

                    }

                }
                finally
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }
        #endregion
        #region Генерик запиимания типа в xml файл 

        

        /// <summary>
        /// Writes list as XML with no encryption path: serialize to memory, rewind, then copy line
        /// by line into a new file, adding the version attribute on the second line.
        /// </summary>
        public static void ListXmlSerializeNoEncode<T>(List<T> list, string Obj, string fileName)
        {
            object syncRoot = fileLock;
            Monitor.Enter(syncRoot);
            {
            try
            {

                XmlSerializer xs = new XmlSerializer(typeof(List<T>), Obj);

                MemoryStream mem = new MemoryStream();
                xs.Serialize(mem, list);
                // FileMode.Create replaces any existing file of that name.
                Stream fStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Write);
                mem.Position = 0;
                StreamReader read = new StreamReader(mem);
                StreamWriter write = new StreamWriter(fStream);
                int i = 1;
                string line = string.Empty;
                while (!read.EndOfStream)
                {
                    line = read.ReadLine();
                    if (i == 2)
                    {
                        line = line.Replace("xmlns=\"", "version=\"" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\" xmlns=\"");
                    }
                    i++;

                    write.WriteLine(line);
                }
                // Closing the writer also closes the file stream; read.Close releases the memory
                // buffer.
                write.Flush();
                write.Close();
                read.Close();
            }
            finally
            {
               Monitor.Exit(syncRoot);
            }
            }
        }
        /// <summary>
        /// Same memory-then-copy write as ListXmlSerializeNoEncode, plus a branch for Employee
        /// lists that encrypts the document before writing when crypt_or is true.
        /// </summary>
        public static void ListXmlSerialize<T>(List<T> list, string Obj, string fileName)
        {
            object syncRoot = fileLock;
            Monitor.Enter(syncRoot);
            {
                try
                {


                    XmlSerializer xs = new XmlSerializer(typeof(List<T>), Obj);
                    MemoryStream mem = new MemoryStream();
                    xs.Serialize(mem, list);
                    Stream fStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Write);
                    mem.Position = 0;
                    StreamReader read = new StreamReader(mem);
                    StreamWriter write = new StreamWriter(fStream);
                    int i = 1;

                    #region 20.03.2009 crypt update
                    RenlaRix.MyRegistry.Handler mesReg = new RenlaRix.MyRegistry.Handler();
                    bool crypt_or = false;
                    if (mesReg.GetValue1("code").Length == 0 || mesReg.GetValue1("code") == "False")
                    { crypt_or = false; }
                    else { crypt_or = true; }

                    crypt_or = false;
                    if (Obj == "Employee" && crypt_or)
                    {
                            string line1 = string.Empty;
                            while (!read.EndOfStream)
                            {
                                string line = read.ReadLine();
                                if (i == 2)
                                {
                                    line = line.Replace("xmlns=\"", "version=\"" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\" xmlns=\"");
                                }
                                i++;
                                // Lines are joined without separators so LoadXml gets one string;
                                // the indentation inside each line remains.
                                line1 += line;

                            }
                            

                            XmlDocument Doc = new XmlDocument();
                            Doc.PreserveWhitespace = true;
                            Doc.LoadXml(line1);

                            RijndaelManaged rijnKey = new RijndaelManaged();

                            UnicodeEncoding byteConverterRijn = new UnicodeEncoding();
                            Byte[] KeyByte = new byte[32];
                            byte[] byteSource = byteConverterRijn.GetBytes(Environment.MachineName);
                            for (int j = 0; j < KeyByte.Length; j++)
                            {
                                if (j < byteSource.Length)
                                {
                                    KeyByte[j] = byteSource[j];
                                }
                                else
                                {
                                    KeyByte[j] = 1;
                                }
                            }
                            rijnKey.Key = KeyByte;
                            try
                            {
                                // "*" with the Employee namespace encrypts every element in it; a
                                // failure is ignored and the document is written as it stands.
                                Encrypt(Doc, "*", rijnKey);
                            }
                            catch
                            { }
                            // The encrypted document goes out as one string through Write, not
                            // line by line.
                            write.Write(Doc.OuterXml);

                    }
                    else
                    {
                        #endregion


                        while (!read.EndOfStream)
                        {
                            string line = read.ReadLine();
                            if (i == 2)
                            {
                                line = line.Replace("xmlns=\"", "version=\"" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\" xmlns=\"");
                            }
                            i++;

                            write.WriteLine(line);
                        }
                    }
                    write.Flush();
                    write.Close();
                    read.Close();
                }
                finally
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }
        /// <summary>
        /// Binary counterpart of the XML writers: BinaryFormatter writes the whole list to a newly
        /// created file under fileLock, so T and everything it references must be marked
        /// Serializable.
        /// </summary>
        public static void ListBinarySerialize<T>(List<T> list, string fileName)
        {
            object syncRoot = fileLock;
            Monitor.Enter(syncRoot);
            {
                try
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    Stream fStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Write);
 
                    // The inner finally closes the file even if Serialize throws; the outer one
                    // releases the lock.
                    try
                    {
                        bf.Serialize(fStream, list);
                    }
                    finally
                    {
                        fStream.Close();
                    }
                    

                }
                finally
                {
                   Monitor.Exit(syncRoot);
                }
            }
        }
        /// <summary>
        /// Reads a list written by ListBinarySerialize without taking fileLock; the cast throws if
        /// the file holds a list of another type.
        /// </summary>
        public static void ListBinaryDeserialize<T>(out List<T> list, string fileName)
        {

            BinaryFormatter bf = new BinaryFormatter();
            Stream fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);


            try
            {
                list= (List<T>)bf.Deserialize(fStream);
            }
            finally
            {
                fStream.Close();
            }
            
        }

      

        #endregion

    }
}
