/*
 * Converts objects to and from XML text with XmlSerializer. Both methods report success as a bool
 * and pass the result through an out parameter instead of throwing. SetXMLObject serializes
 * through a writer in the given encoding into a memory stream, then reads that stream back as a
 * string. GetXMLObject first strips one leading CRLF, then encodes the text with the given
 * encoding and deserializes the bytes.
 */
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace IXDAZO.Helper
{
    class MyXmlSerializeData
    {
        /// <summary>
        /// オブジェクトのXML化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="enc"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        public static bool SetXMLObject<T>(T obj, Encoding enc, out string res)
        {
            // One memory stream is shared: the writer fills it, and the reader then reads it back
            // from the start.
            using (MemoryStream ms = new MemoryStream())
            using (StreamReader rs = new StreamReader(ms))
            using (StreamWriter ws = new StreamWriter(ms, enc))
            {
                try
                {
                    XmlSerializer xs = new XmlSerializer(typeof(T));
                    xs.Serialize(ws, obj);
                    // Rewinds the shared stream so the reader starts at the first byte that
                    // serialization wrote.
                    ms.Seek(0, SeekOrigin.Begin);
                    res = rs.ReadToEnd();

                    return true;
                }
                catch
                {
                    // Any exception from construction, serialization or reading ends here, with an
                    // empty string and false.
                    res = string.Empty;
                    return false;
                }
                finally
                {
                    ms.Close();
                }
            }
        }

        /// <summary>
        /// XMLからオブジェクト化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="res"></param>
        /// <param name="enc"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool GetXMLObject<T>(string res, Encoding enc, out T obj)
        {
            // オブジェクト化
            RemoveHeadCode(ref res);

            // The bytes come from the caller's encoding, so the same encoding should be passed
            // here as was used to produce the text.
            using (MemoryStream ms = new MemoryStream(enc.GetBytes(res)))
            {
                try
                {
                    XmlSerializer xs = new XmlSerializer(typeof(T));
                    obj = (T)xs.Deserialize(ms);

                    return true;
                }
                catch
                {
                    obj = default(T);
                    return false;
                }
                finally
                {
                    ms.Close();
                }
            }
        }

        /// <summary>
        /// Drops exactly one leading "\r\n" pair, so "\r\n&lt;root/&gt;" becomes "&lt;root/&gt;". A
        /// lone "\n", a second CRLF, or text shorter than two characters is left as it is. res must
        /// not be null, because Length is read before any check.
        /// </summary>
        private static void RemoveHeadCode(ref string res)
        {
            string headStr = res.Length >= 2 ? res.Substring(0, 2) : res;

            if (headStr == "\r\n")
            {
                res = res.Substring(2, res.Length - 2);
            }

        }

    }
}
