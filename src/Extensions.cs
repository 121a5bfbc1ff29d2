/*
 * Adds an XmlSerialise extension that turns any object into an XML string, using the serializer
 * for the object's runtime type.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GARDANIA.RegoCheck
{
    public static class Extensions
    {
        public static string XmlSerialise(this object obj)
        {
            using (var memoryStream = new MemoryStream())
            {
                // Any failure returns an empty string instead of propagating. This includes a null
                // receiver, whose GetType call throws inside the try.
                try
                {
                    var serialiser = new XmlSerializer(obj.GetType());
                    serialiser.Serialize(XmlWriter.Create(memoryStream), obj);
                    return Encoding.Default.GetString(memoryStream.ToArray());
                }
                catch (System.Exception)
                {
                    return string.Empty;
                }
            }
        }
    }
}
