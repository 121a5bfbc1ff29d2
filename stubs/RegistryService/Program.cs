// Stand-in for the servers the app calls: the registry SOAP service, the published version file and the
// app messages service. It listens on 127.0.0.1 as an HTTPS proxy and answers CONNECT by doing TLS itself
// with a certificate for the asked host, signed by a CA it makes at start.
// Usage: RegistryService DATA_FOLDER CA_PEM_FILE (prints "PORT n" once listening).
using System.Collections.Concurrent;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json.Nodes;
using System.Web;
using System.Xml.Linq;

const string RegistryHost = "partner.service.registry.example";
const string EnvelopeStart = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><S:Envelope xmlns:S=\"http://www.w3.org/2003/05/soap-envelope\"><S:Body><ns2:GetRegistrationStatusResponse xmlns:ns2=\"http://registry.example/srvc/getregistrationstatus/v3_0/\" >";
const string EnvelopeEnd = "</ns2:GetRegistrationStatusResponse></S:Body></S:Envelope>";
const string SuccessResult = "<Result><SuccessLevelType><Code>I</Code><Name>SUCCESS WITH INFO</Name></SuccessLevelType></Result>";
const string NotFoundResult = "<Result><SuccessLevelType><Code>E</Code><Name>BUSINESS ERROR</Name></SuccessLevelType><Type><Code>VALIDATION</Code><Description>No registration was found for the details entered.</Description></Type></Result>";

var dataFolder = args[0];
var caKey = RSA.Create(2048);
var caRequest = new CertificateRequest("CN=RegistryService Test CA", caKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
caRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
caRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
caRequest.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(caRequest.PublicKey, false));
var ca = caRequest.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
File.WriteAllText(args[1], ca.ExportCertificatePem() + "\n");
var hostCertificates = new ConcurrentDictionary<string, X509Certificate2>();

var listener = new TcpListener(IPAddress.Loopback, 0);
listener.Start();
Console.WriteLine("PORT " + ((IPEndPoint)listener.LocalEndpoint).Port);
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(async () =>
    {
        using (client)
        {
            try { await HandleConnection(client.GetStream()); }
            catch (Exception e) when (e is IOException || e is AuthenticationException || e is SocketException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
        }
    });
}

async Task HandleConnection(Stream stream)
{
    var head = await ReadHead(stream);
    if (head == null)
        return;
    var request = head[0].Split(' ');
    // Any request other than CONNECT gets a 404 here, whereas a forward proxy would pass an
    // absolute-form HTTP request on to its host.
    if (request[0] != "CONNECT")
    {
        await WriteResponse(stream, 404, "text/plain", "");
        return;
    }
    var host = request[1].Split(':')[0].ToLowerInvariant();
    await WriteAscii(stream, "HTTP/1.1 200 Connection Established\r\n\r\n");
    using var tls = new SslStream(stream, false, (sender, certificate, chain, errors) => true);
    await tls.AuthenticateAsServerAsync(new SslServerAuthenticationOptions
    {
        ServerCertificate = hostCertificates.GetOrAdd(host, CreateHostCertificate),
        ClientCertificateRequired = host == RegistryHost,
    });
    while ((head = await ReadHead(tls)) != null)
    {
        var line = head[0].Split(' ');
        var headers = head.Skip(1).Select(h => h.Split(':', 2)).ToDictionary(h => h[0].Trim(), h => h[1].Trim(), StringComparer.OrdinalIgnoreCase);
        if (headers.TryGetValue("Expect", out var expect) && expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            await WriteAscii(tls, "HTTP/1.1 100 Continue\r\n\r\n");
        // Only a Content-Length body is read here; a chunked request body, which an HTTP/1.1
        // server must accept, is not.
        var body = new byte[headers.TryGetValue("Content-Length", out var length) ? int.Parse(length) : 0];
        await tls.ReadExactlyAsync(body);
        var (status, contentType, content) = Serve(host, line[0], line[1], Encoding.UTF8.GetString(body), tls.RemoteCertificate != null);
        await WriteResponse(tls, status, contentType, content);
        if (headers.TryGetValue("Connection", out var connection) && connection.Equals("close", StringComparison.OrdinalIgnoreCase))
            break;
    }
}

(int, string, string) Serve(string host, string method, string target, string body, bool hasClientCertificate)
{
    var path = target.Split('?')[0];
    if (host == RegistryHost && method == "POST" && path == "/getregistrationstatus_v3_0/")
        return hasClientCertificate ? (200, "application/soap+xml; charset=utf-8", EnvelopeStart + LookUp(body) + EnvelopeEnd) : (403, "text/plain", "A client certificate is required.");
    if (host == "www.app-versions.example" && method == "GET" && path == "/media/app/appversion.txt")
    {
        var versionFile = Path.Combine(dataFolder, "appversion.txt");
        return File.Exists(versionFile) ? (200, "text/plain; charset=utf-8", File.ReadAllText(versionFile)) : (404, "text/plain", "");
    }
    if (host == "app-messages.example" && method == "GET" && path == "/appmessage")
    {
        var query = HttpUtility.ParseQueryString(target.Contains('?') ? target.Substring(target.IndexOf('?')) : "");
        var messagesFile = Path.Combine(dataFolder, "appmessages.json");
        var messages = File.Exists(messagesFile) ? JsonNode.Parse(File.ReadAllText(messagesFile)).AsArray() : new JsonArray();
        var shown = messages.Where(m => string.Equals((string)m["AppName"], query["appName"], StringComparison.OrdinalIgnoreCase)
            && string.Equals((string)m["Platform"], query["platform"], StringComparison.OrdinalIgnoreCase)
            && (bool)m["IsPublished"] && (bool)m["IsActive"]).Select(m => m.DeepClone());
        return (200, "application/json; charset=utf-8", new JsonArray(shown.ToArray()).ToJsonString());
    }
    return (404, "text/plain", "");
}

// Registry records are the <Record> elements of every *.xml file in the data folder; each holds the reply's
// body elements (TransportRegistration, MotorVehicle, Trailer, Vessel) and may hold its own <Result>.
string LookUp(string soapRequest)
{
    var identifiers = XDocument.Parse(soapRequest).Descendants().ToList();
    var plate = identifiers.FirstOrDefault(e => e.Name.LocalName == "PlateNo")?.Value;
    var vin = identifiers.FirstOrDefault(e => e.Name.LocalName == "VinNo")?.Value;
    foreach (var file in Directory.GetFiles(dataFolder, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
    {
        foreach (var record in XDocument.Load(file).Root.Elements("Record"))
        {
            var keys = plate != null
                ? new[] { record.Element("TransportRegistration")?.Element("PlateNo")?.Element("PlateNo") }
                : new[] { record.Element("MotorVehicle")?.Element("Vin"), record.Element("Trailer")?.Element("Vin"), record.Element("Vessel")?.Element("Hin"), record.Element("Vessel")?.Element("SerialNo") };
            if (keys.Any(k => k != null && k.Value == (plate ?? vin)))
                return (record.Element("Result") == null ? SuccessResult : "") + string.Concat(record.Elements().Select(e => e.ToString(SaveOptions.DisableFormatting)));
        }
    }
    return NotFoundResult;
}

X509Certificate2 CreateHostCertificate(string host)
{
    var key = RSA.Create(2048);
    var request = new CertificateRequest("CN=" + host, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    var names = new SubjectAlternativeNameBuilder();
    names.AddDnsName(host);
    request.CertificateExtensions.Add(names.Build());
    request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
    request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
    var serial = RandomNumberGenerator.GetBytes(16);
    serial[0] &= 0x7f;
    return request.Create(ca, DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(300), serial).CopyWithPrivateKey(key);
}

// Reads a request line and its headers up to the blank line; null when the connection ends first.
static async Task<List<string>> ReadHead(Stream stream)
{
    var bytes = new List<byte>();
    var one = new byte[1];
    while (bytes.Count < 4 || bytes[^4] != '\r' || bytes[^3] != '\n' || bytes[^2] != '\r' || bytes[^1] != '\n')
    {
        if (await stream.ReadAsync(one) == 0)
            return null;
        bytes.Add(one[0]);
    }
    return Encoding.ASCII.GetString(bytes.ToArray()).Split("\r\n", StringSplitOptions.RemoveEmptyEntries).ToList();
}

static Task WriteAscii(Stream stream, string text) => stream.WriteAsync(Encoding.ASCII.GetBytes(text)).AsTask();

static async Task WriteResponse(Stream stream, int status, string contentType, string content)
{
    var body = Encoding.UTF8.GetBytes(content);
    var reason = status == 200 ? "OK" : status == 403 ? "Forbidden" : "Not Found";
    await WriteAscii(stream, $"HTTP/1.1 {status} {reason}\r\nContent-Type: {contentType}\r\nContent-Length: {body.Length}\r\n\r\n");
    await stream.WriteAsync(body);
    await stream.FlushAsync();
}
