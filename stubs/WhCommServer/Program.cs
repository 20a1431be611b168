// Stand-in of the communication server (the WhComm gRPC server of 001's contract, which commands the locks, readers,
// central units and programming devices), a host these machines lack: it serves the services and methods the API calls,
// with the server bases generated from 001's descriptors (Generated/) and 001's message classes. See README (stubs/).
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Server.Kestrel.Https;

namespace WhCommServer;

public static class Program
{
    public static void Main(string[] args) => Build(args).Run();

    /// <summary>
    /// The server as the API reaches it (CommClientServiceExtensions): HTTPS at the addresses given with --urls, with the
    /// stand-in's certificate, for clients whose certificate the same CA issued (mutual TLS).
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var ca = X509Certificate2.CreateFromPem(Resource("ca-cert.pem"));
        var certificate = X509Certificate2.CreateFromPem(Resource("server-cert.pem"), Resource("server-key.pem"));
        builder.WebHost.ConfigureKestrel(kestrel => kestrel.ConfigureHttpsDefaults(https =>
        {
            https.ServerCertificate = certificate;
            https.ClientCertificateMode = ClientCertificateMode.RequireCertificate;
            https.ClientCertificateValidation = (client, _, _) =>
            {
                using var chain = new X509Chain();
                chain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.ChainPolicy.CustomTrustStore.Add(ca);
                return chain.Build(client);
            };
        }));
        builder.Services.AddGrpc();
        builder.Services.AddSingleton<KeyStore>();

        var app = builder.Build();
        app.MapGrpcService<HealthService>();
        app.MapGrpcService<InfoService>();
        app.MapGrpcService<KeyStorageService>();
        app.MapGrpcService<MonitoringService>();
        app.MapGrpcService<SimulatorService>();
        app.MapGrpcService<BlueUpdateService>();
        app.MapGrpcService<TapService>();
        app.MapGrpcService<ZkzService>();
        app.MapGrpcService<BxpService>();
        app.MapGrpcService<TransponderService>();
        app.MapGrpcService<DoorService>();
        app.MapGrpcService<ConnectionService>();
        app.MapGrpcService<ProgadaptService>();
        app.MapGrpcService<SteuereinheitService>();
        app.MapGrpcService<EtbMotoreinheitService>();
        app.MapGrpcService<StreamComponentConnectionService>();
        return app;
    }

    private static string Resource(string name)
    {
        using var reader = new StreamReader(typeof(Program).Assembly.GetManifestResourceStream(name)!);
        return reader.ReadToEnd();
    }
}
