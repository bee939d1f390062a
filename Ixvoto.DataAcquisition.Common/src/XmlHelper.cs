using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Common
{
    /// <summary>
    /// Static class for xml de/serialisation
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// Serializes the specified object to an xml string
        /// </summary>
        /// <typeparam name="T">The generic type of the object</typeparam>
        /// <param name="toBeSerialized">An instance of the object to be serialized</param>
        /// <returns>XML string representing the object (null if serialization failed)</returns>
        public static string Serialize<T>(T toBeSerialized)
        {
            // Built for the static type T, so an instance of a type derived from T that the
            // serializer does not know makes Serialize throw, and the result is null.
            var serializer = new XmlSerializer(typeof(T));
            using (var memoryStream = new MemoryStream())
            {
                try
                {
                    // Any serialization error becomes null; TraceObject relies on null to mean not
                    // serializable.
                    serializer.Serialize(memoryStream, toBeSerialized);
                    var serialized = memoryStream.ToArray();
                    return Encoding.UTF8.GetString(serialized, 0, serialized.Length);
                }
                catch
                {
                    return null;
                }
                finally
                {
                    memoryStream.Close();
                }
            }
        }


        /// <summary>
        /// Deserializes the specified data to an object
        /// </summary>
        /// <typeparam name="T">The generic type of the object to deserialize</typeparam>
        /// <param name="serialized">Serialized obdject as a data array</param>
        /// <returns>A deserialized object or null if the deserialization could not be performed</returns>
        public static T Deserialize<T>(byte[] serialized) where T:class
        {
            try
            {
                // A null array throws here and is caught, so this overload returns null instead of
                // throwing.
                string xmlString = Encoding.UTF8.GetString(serialized, 0, serialized.Length);
                return Deserialize<T>(xmlString);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Deserializes the specified Xml string to an object
        /// </summary>
        /// <typeparam name="T">The generic type of the object to deserialize</typeparam>
        /// <param name="serialized">Serialized obdject as a string</param>
        /// <returns>A deserialized object or null if the deserialization could not be performed</returns>
        public static T Deserialize<T>(string serialized) where T:class
        {
            // The class constraint is what allows "as T" and returning null on failure.
            var serializer = new XmlSerializer(typeof(T));
            // A null string throws here, outside the try, so this overload does not turn that case
            // into null.
            using (var memoryStream = new StringReader(serialized))
            {
                try
                {
                    object deserialized = serializer.Deserialize(memoryStream);
                    return deserialized as T;
                }
                catch (Exception)
                {
                    return null;
                }
                finally
                {
                    memoryStream.Close();
                }
            }
        }
    }
}
