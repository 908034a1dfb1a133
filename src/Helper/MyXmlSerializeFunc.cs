/*
 * Reads and writes one object of type MyType as an XML file at a path fixed when the instance is
 * built, using XmlSerializer in both directions. Neither method throws. GetXMLObject signals
 * failure by returning null and SetXMLObject by returning false, so callers must check those
 * values. MakeXmlDataDirectory passes its arguments straight to MyCommonUty.
 */
using System.Text;
using IXDAZO.Func;

using System.IO;
using System.Xml.Serialization;


namespace IXDAZO.Helper
{
   public class MyXmlSerializeFunc<MyType>
   {
      /// <summary>
      /// Path shared by GetXMLObject and SetXMLObject; it is set once in the constructor and never
      /// changed afterwards.
      /// </summary>
      private string _filename;

      //Constructor

      public MyXmlSerializeFunc(string filename)
      {
         _filename = filename;
      }

      // Uses methods

      public object GetXMLObject()
      {
         System.Xml.Serialization.XmlSerializer serializer =
           new System.Xml.Serialization.XmlSerializer(typeof(MyType));

         try
         {
            if (File.Exists(_filename))
            {
               using (StreamReader streamReader = new StreamReader(@_filename))
               {
                  if (streamReader != null && streamReader.BaseStream.Length > 0)
                  {
                     MyType stateObj1 = (MyType)serializer.Deserialize(streamReader);
                     streamReader.Close();
                     return (stateObj1);
                  }
                  else
                  {
                     return (null);
                  }
               }
            }
            else
            {
               return(null);
            }
         }
         catch
         {
            return (null);
         }
      }

      /// <summary>
      /// Returns false when the file could not be written.
      /// </summary>
      public bool SetXMLObject(MyType t)
      {
         try
         {
            System.Xml.Serialization.XmlSerializer serializer =
              new System.Xml.Serialization.XmlSerializer(typeof(MyType));
            // FileMode.Create truncates an existing file or creates a new one; a missing directory
            // makes this throw, and the catch below turns that into false.
            using (System.IO.Stream writer = new System.IO.FileStream(_filename, System.IO.FileMode.Create))
            {
               System.Xml.XmlWriter x_writer =
                    (new System.Xml.XmlTextWriter(writer, Encoding.UTF8));

               serializer.Serialize(x_writer, t);
               // Closing the XmlTextWriter also closes the underlying FileStream; the using
               // block closes it when Serialize throws.
               x_writer.Close();
            }
            return true;
         }
         catch
         {
            return false;
         }
      }

      public bool MakeXmlDataDirectory(string path, string idName)
      {
         return (MyCommonUty.MakeXmlDataDirectory(path, idName));
      }
   }
}
