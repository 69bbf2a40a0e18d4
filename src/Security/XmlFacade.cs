/*
 * Converts objects to and from XML along two separate paths. The string methods Serialize and
 * Deserialize share cached XmlSerializers built with attribute overrides that set Xmlns to false
 * on the root type and on the types reachable through its public properties, and they write
 * indented text without the default namespace declarations. The byte methods build a new
 * XmlSerializer on each call, with the default namespace taken from the type's XmlType attribute,
 * and write compact XML with no declaration; LoadFromString feeds text into that byte path.
 * GameKernel.XmlFacade forwards only the byte forms.
 */
using System;
using System.Collections.Generic;

namespace Security
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Reflection;

    public class XmlFacade
    {
        private static readonly Dictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();

        static private XmlSerializer getSerializer(Type type)
        {
            // The lock keeps concurrent callers from racing on the shared dictionary, so each
            // type's serializer is built at most once; building one with overrides generates code,
            // which is why it is kept and reused.
            lock (serializers)
            {
                XmlSerializer ser;
                if (!serializers.TryGetValue(type, out ser))
                {
                    ser = new XmlSerializer(type, createAttributeOverride(type));
                    serializers.Add(type, ser);
                }
                return ser;
            }
        }

        static public string Serialize<T>(T input)
        {
            return Serialize(typeof(T), input);
        }

        static public T Deserialize<T>(string input) where T : class
        {
            // The as cast gives null rather than throwing when the result is not a T.
            return Deserialize(typeof(T), input) as T;
        }
        static public byte[] SerializeByte<T>(T input)
        {
            return SerializeToByte(input, typeof(T));

        }
        static public T DeserializeByte<T>(byte[] input) where T : class
        {
            return DeSerializeFromByte(input, typeof(T)) as T;
        }
        /// <summary>
        /// Reads XML text in the form SerializeByte writes (the type's XmlType namespace as default).
        /// </summary>
        static public T LoadFromString<T>(string input) where T : class
        {
            return DeserializeByte<T>(Encoding.UTF8.GetBytes(input));
        }
        static public object DeSerializeFromByte(byte[] data, Type type)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                // BinaryWriter.Write(byte[]) copies the raw bytes with no length prefix, and
                // Position is reset so Deserialize starts at the first byte.
                var writer = new System.IO.BinaryWriter(ms);
                writer.Write(data);
                writer.Flush();
                ms.Position = 0;
                string XmlNamespace = string.Empty;
                // Only the type's own XmlType attribute counts (inherit is false); without one the
                // namespace stays empty.
                var attrlist = type.GetCustomAttributes(typeof(XmlTypeAttribute), false);
                if (null != attrlist && attrlist.Length > 0)
                {
                    var xattr = attrlist[0] as XmlTypeAttribute;
                    XmlNamespace = xattr.Namespace;
                }
                var serializer = new XmlSerializer(type, XmlNamespace);
                var xns = new XmlSerializerNamespaces();
                xns.Add(System.String.Empty, XmlNamespace);
                return serializer.Deserialize(ms);

            }
        }
        static public byte[] SerializeToByte(object objectToSerialize, Type type)
        {
            XmlWriterSettings sts = new XmlWriterSettings
                                        {
                                            NewLineOnAttributes = false,
                                            OmitXmlDeclaration = true,
                                            Indent = false,
                                            NewLineHandling = NewLineHandling.None,
                                            Encoding = Encoding.UTF8
                                        };

            string XmlNamespace = string.Empty;
            var attrlist = type.GetCustomAttributes(typeof(XmlTypeAttribute), false);
            if (null != attrlist && attrlist.Length > 0)
            {
                var xattr = attrlist[0] as XmlTypeAttribute;
                XmlNamespace = xattr.Namespace;
            }

            using (MemoryStream xStream = new MemoryStream())
            {
                using (XmlWriter xWriter = XmlWriter.Create(xStream, sts))
                {

                    var xOver = new XmlAttributes();
                    var xSer = new XmlSerializer(type, XmlNamespace);
                    var xns = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the type's namespace makes it the default xmlns
                    // on the root, so elements carry no prefix.
                    xns.Add(System.String.Empty, XmlNamespace);
                    xSer.Serialize(xWriter, objectToSerialize, xns);
                    xStream.Flush();
                    xStream.Position = 0;
                }
                // ToArray is called after the XmlWriter has been disposed, which flushes its
                // buffered output into the stream; reading any earlier could return partial XML.
                return xStream.ToArray();

            }
        }
        static public string Serialize(Type type, object input)
        {
            string xmlDoc = string.Empty;

            using (MemoryStream mStream = new MemoryStream())
            {
                using (XmlTextWriter xWriter = new XmlTextWriter(mStream, Encoding.UTF8))
                {

                    xWriter.Formatting = Formatting.Indented;
                    xWriter.Indentation = 4;


                    XmlSerializerNamespaces xmlNamespaces = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops the serializer from
                    // adding its default xsi and xsd declarations to the root.
                    xmlNamespaces.Add(string.Empty, string.Empty);
                    XmlSerializer serializer = getSerializer(type);
                    serializer.Serialize(xWriter, input, xmlNamespaces);
                    xmlDoc = Encoding.UTF8.GetString(mStream.ToArray());

                }
            }
            return xmlDoc;
        }


        static public object Deserialize(Type type, string input)
        {


            using (MemoryStream dStream = new MemoryStream(Encoding.UTF8.GetBytes(input)))
            {
                using (XmlTextReader xReader = new XmlTextReader(dStream))
                {
                    // A null resolver keeps the reader from fetching external resources that the
                    // input refers to.
                    xReader.XmlResolver = null;

                    XmlSerializer ser = getSerializer(type);
                    Object result = ser.Deserialize(xReader);
                    return result;
                }
            }
        }


        static private XmlAttributeOverrides createAttributeOverride(Type type)
        {

            XmlAttributes xmlAttrs = new XmlAttributes();
            XmlAttributeOverrides xmlOver = new XmlAttributeOverrides();
            // One XmlAttributes instance with Xmlns set to false is shared by the root type and
            // every extra type.
            xmlAttrs.Xmlns = false;
            xmlOver.Add(type, xmlAttrs);

            Dictionary<Type, int> added = new Dictionary<Type, int>();
            added.Add(type, 1);
            foreach (Type subType in getExtraTypes(type))
            {
                // getExtraTypes can yield a type more than once (e.g. a class A with two
                // properties of type B yields B twice), and XmlAttributeOverrides.Add throws on a
                // type already added, so repeats are skipped here.
                if (added.ContainsKey(subType))
                {
                    continue;
                }
                added.Add(subType, 1);
                xmlOver.Add(subType, xmlAttrs);
            }

            return xmlOver;
        }

        static private IEnumerable<Type> getExtraTypes(Type type)
        {
            return getExtraTypes(type, new HashSet<Type> { type });
        }

        /// <summary>
        /// Walks public properties depth first, yielding each property type that is not primitive,
        /// string or DateTime (for arrays, the element type instead), then that type's own extra
        /// types; seen stops repeat walks, e.g. a Node with a Node property yields Node but does
        /// not recurse. Generic collections have no element type, so they are yielded themselves
        /// and walked through their own public properties.
        /// </summary>
        static private IEnumerable<Type> getExtraTypes(Type type, HashSet<Type> seen)
        {
            Type stringType = typeof(string);
            Type datetimeType = typeof(DateTime);

            foreach (var pInfo in type.GetProperties())
            {
                Type tp = pInfo.PropertyType;
                if (tp.IsPrimitive || tp == stringType || tp == datetimeType)
                {
                    continue;
                }
                if (!tp.HasElementType)
                {
                    yield return tp;
                    foreach (Type subType in seen.Add(tp) ? getExtraTypes(tp, seen) : new Type[0])
                    {
                        yield return subType;
                    }
                }
                else
                {
                    Type stp = tp.GetElementType();
                    if (stp.IsPrimitive || stp == stringType || stp == datetimeType)
                    {
                        continue;
                    }

                    yield return stp;

                    foreach (Type subType in seen.Add(stp) ? getExtraTypes(stp, seen) : new Type[0])
                    {
                        yield return subType;
                    }
                }
            }
            yield break;
        }
    }
}

namespace GameKernel
{
    // Security.XmlFacade's byte forms, as CryptoFacade names them
    public static class XmlFacade
    {
        static public byte[] SerializeByte<T>(T input) { return Security.XmlFacade.SerializeByte<T>(input); }
        /// <summary>
        /// Forwards to DeserializeByte, so a result of the wrong type comes back as null.
        /// </summary>
        static public T Deserialize<T>(byte[] input) where T : class { return Security.XmlFacade.DeserializeByte<T>(input); }
    }
}
