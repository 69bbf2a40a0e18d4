// Stand-in for the game's SOAP web services: SOAP 1.1 document/literal, read and written over the client's own proxy declarations.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

static class Soap
{
    const string EnvelopeNs = "http://schemas.xmlsoap.org/soap/envelope/";
    static readonly RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
    static readonly Dictionary<string, List<Type>> services = FindProxies();
    static readonly Dictionary<MethodInfo, XmlSerializer[]> serializers = new Dictionary<MethodInfo, XmlSerializer[]>();
    static readonly Type xmlFacade = typeof(PatchInfo).Assembly.GetType("Security.XmlFacade") ?? typeof(PatchInfo).Assembly.GetType("GameKernel.XmlFacade");

    /// <summary>The proxies by class name: the name is the .asmx file name of the service (WebServiceFacade.getFullUrl).</summary>
    static Dictionary<string, List<Type>> FindProxies()
    {
        var map = new Dictionary<string, List<Type>>(StringComparer.OrdinalIgnoreCase);
        Type[] types;
        try { types = typeof(PatchInfo).Assembly.GetTypes(); }
        catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
        foreach (Type type in types.Where(t => typeof(SoapHttpClientProtocol).IsAssignableFrom(t)))
        {
            List<Type> list;
            if (!map.TryGetValue(type.Name, out list)) map[type.Name] = list = new List<Type>();
            list.Add(type);
        }
        return map;
    }

    static IEnumerable<MethodInfo> Methods(string service)
    {
        List<Type> types;
        if (!services.TryGetValue(service, out types)) return Enumerable.Empty<MethodInfo>();
        return types.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));
    }

    public static void Serve(HttpListenerContext context)
    {
        string service = Path.GetFileNameWithoutExtension(context.Request.Url.AbsolutePath);
        var document = new XmlDocument();
        document.Load(context.Request.InputStream);
        XmlElement header = Child(document.DocumentElement, "Header");
        XmlElement call = Child(Child(document.DocumentElement, "Body"), null);
        string action = (context.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');

        MethodInfo method = null;
        SoapDocumentMethodAttribute attribute = null;
        foreach (MethodInfo candidate in Methods(service))
        {
            // Only methods that carry SoapDocumentMethodAttribute are ever matched, so a proxy
            // method declared with SoapRpcMethodAttribute gets a fault here, whereas the .NET SOAP
            // client protocol also supports RPC-style methods.
            var declared = (SoapDocumentMethodAttribute)Attribute.GetCustomAttribute(candidate, typeof(SoapDocumentMethodAttribute));
            if (declared == null) continue;
            if (declared.Action == action || (action.Length == 0 && call != null && call.LocalName == candidate.Name)) { method = candidate; attribute = declared; break; }
        }
        if (method == null || call == null)
        {
            Fault(context, "no operation " + action + " in " + service);
            return;
        }

        XmlSerializer[] pair = Serializers(method, attribute);
        object result;
        try
        {
            var args = (object[])pair[0].Deserialize(new XmlNodeReader(call));
            if (method.Name == "PUB_KEY")
                lock (rsa) result = rsa.ToXmlString(false);   // the key is made on its first use: one key for every device
            else if (method.Name.StartsWith("SP_CALL_RAW"))
                result = Encrypted(service, method.DeclaringType, header, (byte[])args[0], (string)args[1]);
            else
                result = Replies.Make(method.Name, method.ReturnType, args.Length > 1 ? args : args.FirstOrDefault(), null);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("[servers] " + service + "." + method.Name + ": " + e);
            Fault(context, e.Message);
            return;
        }

        var output = new MemoryStream();
        using (XmlWriter writer = Envelope(output))
            pair[1].Serialize(writer, method.ReturnType == typeof(void) ? new object[0] : new[] { result });
        context.Response.StatusCode = 200;
        StandInServers.Answer(context, output.ToArray(), "text/xml; charset=utf-8");
    }

    /// <summary>
    /// SP_CALL_RAW / SP_CALL_RAW_GAME: the EShd header carries the client's AES key, IV and session id under this
    /// server's RSA key; the input is the AES-encrypted XML of the typed method's input; the answer is the XML of the
    /// reply type that the proxy declares for methodName, gzipped and AES-encrypted (CryptoFacade.RetryLastRequestService).
    /// </summary>
    static byte[] Encrypted(string service, Type proxy, XmlElement header, byte[] inputBinary, string methodName)
    {
        XmlElement eshd = Child(header, "EShd");
        if (eshd == null) throw new InvalidOperationException("no EShd header");
        var crypto = new SymmetricCryptography<RijndaelManaged>();
        string session;
        lock (rsa)
        {
            crypto.Key = rsa.Decrypt(Convert.FromBase64String(Child(eshd, "Signature").InnerText), false);
            crypto.IV = rsa.Decrypt(Convert.FromBase64String(Child(eshd, "SignatureIV").InnerText), false);
            session = Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(Child(eshd, "SId").InnerText), false));
        }
        MethodInfo typed = Methods(service).OrderBy(m => m.DeclaringType == proxy ? 0 : 1).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == 1);
        if (typed == null) throw new InvalidOperationException("no method " + methodName + " in " + service);

        Type inputType = typed.GetParameters()[0].ParameterType;
        object input = xmlFacade.GetMethod("LoadFromString").MakeGenericMethod(inputType)
            .Invoke(null, new object[] { Encoding.UTF8.GetString(crypto.Decrypt(inputBinary)) });
        object reply = Replies.Make(methodName, typed.ReturnType, input, session);
        var xml = (byte[])xmlFacade.GetMethod("SerializeByte").MakeGenericMethod(typed.ReturnType).Invoke(null, new[] { reply });
        return crypto.Encrypt(StringCompressExt.CompressString(Encoding.UTF8.GetString(xml)));
    }

    /// <summary>Request and response serializers as the proxy's SoapHttpClientProtocol builds them: one member a parameter, "NameResult" for the return.</summary>
    static XmlSerializer[] Serializers(MethodInfo method, SoapDocumentMethodAttribute attribute)
    {
        lock (serializers)
        {
            XmlSerializer[] pair;
            if (serializers.TryGetValue(method, out pair)) return pair;
            bool wrapped = attribute.ParameterStyle != SoapParameterStyle.Bare;
            var inputs = method.GetParameters()
                .Select(p => new XmlReflectionMember { MemberName = p.Name, MemberType = p.ParameterType, XmlAttributes = new XmlAttributes(p) }).ToArray();
            var outputs = method.ReturnType == typeof(void) ? new XmlReflectionMember[0] : new[]
            {
                new XmlReflectionMember { MemberName = method.Name + "Result", MemberType = method.ReturnType, XmlAttributes = new XmlAttributes(method.ReturnTypeCustomAttributes) }
            };
            // attribute.Use is never read, so every method is mapped with XmlReflectionImporter as
            // literal, whereas the .NET SOAP client protocol uses SoapReflectionImporter for
            // methods declared with SoapBindingUse.Encoded.
            var importer = new XmlReflectionImporter();
            pair = XmlSerializer.FromMappings(new XmlMapping[]
            {
                importer.ImportMembersMapping(string.IsNullOrEmpty(attribute.RequestElementName) ? method.Name : attribute.RequestElementName, attribute.RequestNamespace, inputs, wrapped),
                importer.ImportMembersMapping(string.IsNullOrEmpty(attribute.ResponseElementName) ? method.Name + "Response" : attribute.ResponseElementName, attribute.ResponseNamespace, outputs, wrapped),
            });
            serializers[method] = pair;
            return pair;
        }
    }

    static XmlWriter Envelope(Stream output)
    {
        XmlWriter writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
        writer.WriteStartDocument();
        writer.WriteStartElement("soap", "Envelope", EnvelopeNs);
        writer.WriteAttributeString("xmlns", "xsi", null, XmlSchema.InstanceNamespace);
        writer.WriteAttributeString("xmlns", "xsd", null, XmlSchema.Namespace);
        writer.WriteStartElement("Body", EnvelopeNs);
        return writer;
    }

    static void Fault(HttpListenerContext context, string message)
    {
        var output = new MemoryStream();
        using (XmlWriter writer = Envelope(output))
        {
            writer.WriteStartElement("Fault", EnvelopeNs);
            writer.WriteElementString("faultcode", "soap:Server");
            writer.WriteElementString("faultstring", message);
            writer.WriteElementString("detail", string.Empty);
            writer.WriteEndElement();
        }
        context.Response.StatusCode = 500;
        StandInServers.Answer(context, output.ToArray(), "text/xml; charset=utf-8");
    }

    static XmlElement Child(XmlElement parent, string localName)
    {
        if (parent == null) return null;
        foreach (XmlNode node in parent.ChildNodes)
            if (node is XmlElement && (localName == null || node.LocalName == localName)) return (XmlElement)node;
        return null;
    }
}
