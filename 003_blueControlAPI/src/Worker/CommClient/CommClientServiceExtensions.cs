using blueControlAPI.Helper;
using blueControlAPI.WhComm.BlueUpdate;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Connection;
using blueControlAPI.WhComm.Door;
using blueControlAPI.WhComm.EtbMotoreinheit;
using blueControlAPI.WhComm.Health;
using blueControlAPI.WhComm.Info;
using blueControlAPI.WhComm.KeyStorage;
using blueControlAPI.WhComm.Monitoring;
using blueControlAPI.WhComm.PinTerminal;
using blueControlAPI.WhComm.Progadapt;
using blueControlAPI.WhComm.Simulator;
using blueControlAPI.WhComm.StreamComponentConnection;
using blueControlAPI.WhComm.Steuereinheit;
using blueControlAPI.WhComm.Tap;
using blueControlAPI.WhComm.Transponder;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.WhComm.Zkz.Zkz;
using blueControlAPI.Worker.CommClient.ClientInterceptor;
using Grpc.Net.Client;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace blueControlAPI.Worker.CommClient;

/// <summary>
/// Registers every gRPC client for the communication server. All of them share one mutual-TLS
/// handler setup built from certificates embedded as resources.
/// </summary>
public static class CommClientServiceExtensions
{
    /// <summary>
    /// This mustn't be disposed (double-free) as X509Certificate2Collection takes ownership.
    /// </summary>
    private static readonly Lazy<X509Certificate2Collection> CachedClientCertificates = new(() =>
    {
        // The certificate and its key are read from embedded resources. A missing resource fails
        // on first access of the Lazy, not at startup.
        var clientCertPayload = ReadResource("blueControlAPI.Resources.gRPC.Certs.client-cert.pem");
        var privateCertPayload = ReadResource("blueControlAPI.Resources.gRPC.Certs.client-key.pem");

        return [CreateFromPublicPrivateKey(clientCertPayload, privateCertPayload)];
    });

    /// <summary>
    /// The chain policy trusts only the embedded CA. System roots play no part in validating the
    /// server.
    /// </summary>
    private static readonly Lazy<X509ChainPolicy> CachedTrustStore = new(() =>
    {
        var certPayload = ReadResource("blueControlAPI.Resources.gRPC.Certs.ca-cert.pem");
        var cert = X509Certificate2.CreateFromPem(certPayload);

        // https://learn.microsoft.com/en-us/dotnet/core/compatibility/networking/9.0/ssl-roots
        return new X509ChainPolicy
        {
            TrustMode = X509ChainTrustMode.CustomRootTrust,
            // Deviates from the default CRL mode, so we set it explicitly
            RevocationMode = X509RevocationMode.NoCheck,
            // Some certificates are self-signed and may be rejected depending on the system's root store, so they are disabled purposefully for this specific use-case
            VerificationFlags = X509VerificationFlags.IgnoreNotTimeValid | X509VerificationFlags.IgnoreCtlNotTimeValid | X509VerificationFlags.IgnoreInvalidName,
            CustomTrustStore = { cert }
        };
    });

    /// <summary>
    /// Throws when the section does not bind to WhCommSettings. The channel handler later reads
    /// UseProxy through IOptions&lt;WhCommSettings&gt;, so that options registration must also
    /// exist.
    /// </summary>
    public static IServiceCollection AddWhCommGrpcClients(this IServiceCollection services, IConfigurationSection config)
    {
        var whCommSettings = config.Get<WhCommSettings>();
        ArgumentNullException.ThrowIfNull(whCommSettings, nameof(whCommSettings));

        var commServerUrl = whCommSettings.ServerUrl;

        /*
        Hinweis wegen mehreren gRPC Clients:
        
        Generell möglich ist beispielsweise via:
        -->   services.AddGrpcClient<Greeter.GreeterClient>(o => { o.Address = new Uri(SERVER_URL); });

        Allerdings erstellt diese Methode pro Client eine eigene "Channel" und pro Channel wird ein HttpClient mit eigenem socket (seiten blueControl) aufgebaut.
        Besser ist es pro Zielserver EINEN channel/socket zu verwenden. Manuelles Management der Channels macht es notwendig,
        dass diese mit "using" (Dispose()) korrekt genutzt werden oder explizit geschlossen werden (bzw beendet werden müssen). 
        Stattdessen wird für die weiteren gRPC-Subclients der HttpClient recycled.

        --> AUCH INTERESSANT: https://learn.microsoft.com/en-us/aspnet/core/grpc/performance?view=aspnetcore-9.0#reuse-grpc-channels
        */

        AddGrpcClient<BlueUpdate.BlueUpdateClient>(services, commServerUrl);
        // Each client gets its own factory registration. They still share the cached certificate
        // collection and trust policy, so certificates are loaded once per process.
        AddGrpcClient<Bxp.BxpClient>(services, commServerUrl);
        AddGrpcClient<Connection.ConnectionClient>(services, commServerUrl);
        AddGrpcClient<Door.DoorClient>(services, commServerUrl);
        AddGrpcClient<EtbMotoreinheit.EtbMotoreinheitClient>(services, commServerUrl);
        AddGrpcClient<Health.HealthClient>(services, commServerUrl);
        AddGrpcClient<Info.InfoClient>(services, commServerUrl);
        AddGrpcClient<KeyStorage.KeyStorageClient>(services, commServerUrl);
        AddGrpcClient<Monitoring.MonitoringClient>(services, commServerUrl);
        AddGrpcClient<Progadapt.ProgadaptClient>(services, commServerUrl);
        AddGrpcClient<Steuereinheit.SteuereinheitClient>(services, commServerUrl);
        AddGrpcClient<Tap.TapClient>(services, commServerUrl);
        AddGrpcClient<PinTerminal.PinTerminalClient>(services, commServerUrl);
        AddGrpcClient<Transponder.TransponderClient>(services, commServerUrl);
        AddGrpcClient<StreamComponentConnection.StreamComponentConnectionClient>(services, commServerUrl);
        AddGrpcClient<Zkz.ZkzClient>(services, commServerUrl);
        AddGrpcClient<Simulator.SimulatorClient>(services, commServerUrl);

        return services;
    }
    
    /// <summary>
    /// Every client registered here gets the same address, the mTLS primary handler, an unlimited
    /// receive size and the two interceptors. The interceptors run in the order they are added.
    /// </summary>
    private static void AddGrpcClient<T>(IServiceCollection services, string commServerUrl) where T : class
    {
        /*
       User manuals:
       * https://grpc.io/docs/languages/csharp/quickstart/
       * https://learn.microsoft.com/en-us/aspnet/core/grpc/installation?view=aspnetcore-9.0
       * https://learn.microsoft.com/en-us/aspnet/core/grpc/client?view=aspnetcore-9.0
       */
        services
            .AddGrpcClient<T>(c =>
            {
                // A malformed or empty ServerUrl throws UriFormatException when a client is first
                // created, not while services are being registered.
                c.Address = new Uri(commServerUrl);
            })
            .ConfigurePrimaryHttpMessageHandler(MakeMutualTlsClientHandler)

            .ConfigureChannel(options =>
            {
                // Null removes the receive limit entirely, so the only bound on a response is what
                // the transport can carry.
                options.MaxReceiveMessageSize = null; // we expect a responseMsg's size less than MaxValue of int
            })

            .AddInterceptor<RequestLoggerInterceptor>()
            .AddInterceptor<ExceptionInterceptor>();
    }

    /// <summary>
    /// Runs once per primary handler the client factory creates. Every handler reuses the same
    /// cached policy and certificate instances.
    /// </summary>
    private static HttpMessageHandler MakeMutualTlsClientHandler(IServiceProvider serviceProvider)
    {
        var commSettings = serviceProvider.GetRequiredService<IOptions<WhCommSettings>>();

        var sslOptions = new SslClientAuthenticationOptions
        {
            CertificateChainPolicy = CachedTrustStore.Value,
            ClientCertificates = CachedClientCertificates.Value
        };
        // Connections are recycled every two minutes so DNS or server changes are picked up.
        // Multiple HTTP/2 connections avoid a stream limit on one socket when many calls run at
        // once.
        return new SocketsHttpHandler
        {
            MaxConnectionsPerServer = int.MaxValue,
            EnableMultipleHttp2Connections = true,
            PooledConnectionLifetime = TimeSpan.FromMinutes(2),
            UseProxy = commSettings.Value.UseProxy,
            SslOptions = sslOptions
        };
    }

    private static string ReadResource(string resourcePath)
    {
        var assembly = typeof(CommClientServiceExtensions).Assembly;
        // GetManifestResourceStream returns null for an unknown name, and StreamReader then throws
        // ArgumentNullException.
        using var stream = assembly.GetManifestResourceStream(resourcePath);
        using var reader = new StreamReader(stream);
        return reader.ReadToEnd();
    }

    /// <summary>
    /// Joins a PEM certificate with a separate PEM key. Both PKCS#8 ("PRIVATE KEY") and PKCS#1
    /// ("RSA PRIVATE KEY") labels are accepted.
    /// </summary>
    private static X509Certificate2 CreateFromPublicPrivateKey(ReadOnlySpan<char> clientCertPayload, ReadOnlySpan<char> privateCertPayload)
    {
        using var clientCertPublicOnly = X509Certificate2.CreateFromPem(clientCertPayload); // private key missing
        using var privateKey = RSA.Create();

        // Only the first PEM block is inspected. Any other label, or no PEM block, leaves the
        // generated RSA key in place, and CopyWithPrivateKey then fails because that key does not
        // match the certificate.
        if (PemEncoding.TryFind(privateCertPayload, out var fields)) /* use TryFind as PublicKey pem might get loaded into the private key slot, 2025-11-03 */
        {
            var type = privateCertPayload[fields.Label];
            if (type.Equals("PRIVATE KEY".AsSpan(), StringComparison.Ordinal))
            {
                // The decoded key bytes are zeroed right after import so the plaintext key doesn't
                // stay in a managed buffer.
                var pkcs8 = StringHelper.DecodeBase64Data(privateCertPayload, fields);
                privateKey.ImportPkcs8PrivateKey(pkcs8, out _);
                CryptographicOperations.ZeroMemory(pkcs8);
            } else if (type.Equals("RSA PRIVATE KEY".AsSpan(), StringComparison.Ordinal))
            {
                var pkcs1 = StringHelper.DecodeBase64Data(privateCertPayload, fields);
                privateKey.ImportRSAPrivateKey(pkcs1, out _);
                CryptographicOperations.ZeroMemory(pkcs1);
            }
        }
        using var clientCertWithPrivate = clientCertPublicOnly.CopyWithPrivateKey(privateKey);
        // The PFX round-trip gives a certificate that owns its key independently of the disposed
        // temporaries above. It is the only instance that outlives this method.
        byte[] pkcs12clientCert = clientCertWithPrivate.Export(X509ContentType.Pfx);
        X509Certificate2 loadedCert = X509CertificateLoader.LoadPkcs12(pkcs12clientCert, null);

        return loadedCert;
    }
}
