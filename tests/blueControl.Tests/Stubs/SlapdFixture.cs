/*
 * Starts a private OpenLDAP server for a test class: it writes a slapd config into a new temporary
 * folder, loads the seed entries into its database with slapadd before the server starts, then
 * runs slapd on a loopback port and blocks until that port accepts connections. Dispose kills the
 * process and deletes the folder, so nothing outlives the fixture.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace blueControl.Tests.Stubs;

/// <summary>
/// OpenLDAP's slapd (Debian packages slapd and ldap-utils, installed by .ci/run) on 127.0.0.1 at a free port,
/// with a throwaway config and database under /tmp, seeded with Data/people.ldif. Stopped and removed on dispose.
/// </summary>
public sealed class SlapdFixture : IDisposable
{
    public const string Suffix = "dc=example,dc=org";
    public const string AdminDn = "cn=admin," + Suffix;
    public const string AdminPassword = "secret";

    private const string Slapd = "/usr/sbin/slapd";
    private const string Slapadd = "/usr/sbin/slapadd";
    private readonly string _dir;
    private readonly Process _slapd;

    public SlapdFixture()
    {
        if (!File.Exists(Slapd) || !File.Exists(Slapadd))
            throw new InvalidOperationException($"{Slapd} is missing: install the Debian packages slapd and ldap-utils (.ci/run does).");

        _dir = Directory.CreateTempSubdirectory("bc-slapd-").FullName;
        string dbDir = Path.Combine(_dir, "db");
        Directory.CreateDirectory(dbDir);
        string config = Path.Combine(_dir, "slapd.conf");
        File.WriteAllText(config, $"""
            include /etc/ldap/schema/core.schema
            include /etc/ldap/schema/cosine.schema
            include /etc/ldap/schema/inetorgperson.schema
            modulepath /usr/lib/ldap
            moduleload back_mdb
            pidfile {_dir}/slapd.pid
            database mdb
            maxsize 10485760
            suffix "{Suffix}"
            rootdn "{AdminDn}"
            rootpw {AdminPassword}
            directory {dbDir}
            """);

        string seed = Path.Combine(AppContext.BaseDirectory, "Stubs", "Data", "people.ldif");
        // slapadd writes into the database directly, so it must run before slapd opens the same
        // database folder.
        Run(Slapadd, $"-f {config} -l {seed}");

        Port = FreePort();
        // -d 0 keeps slapd in the foreground, so the Process handle is the server itself and Kill
        // in Dispose stops it.
        _slapd = Process.Start(new ProcessStartInfo(Slapd, $"-f {config} -h ldap://127.0.0.1:{Port}/ -d 0")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false
        })!;
        // Both streams are redirected, so they are read and discarded continuously; otherwise a
        // full pipe buffer could block slapd's writes.
        _slapd.OutputDataReceived += (_, _) => { };
        _slapd.ErrorDataReceived += (_, _) => { };
        _slapd.BeginOutputReadLine();
        _slapd.BeginErrorReadLine();
        WaitUntilListening();
    }

    public string Host => "127.0.0.1";

    public int Port { get; }

    public void Dispose()
    {
        if (!_slapd.HasExited)
        {
            _slapd.Kill();
            _slapd.WaitForExit(10_000);
        }

        _slapd.Dispose();
        Directory.Delete(_dir, true);
    }

    private static void Run(string file, string arguments)
    {
        using Process process = Process.Start(new ProcessStartInfo(file, arguments)
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false
        })!;
        // Both redirected streams are drained before WaitForExit, and the error text is kept for
        // the exception on a non-zero exit code.
        string errors = process.StandardError.ReadToEnd();
        process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        if (process.ExitCode != 0)
            throw new InvalidOperationException($"{file} {arguments} failed ({process.ExitCode}): {errors}");
    }

    private static int FreePort()
    {
        using TcpListener listener = new(IPAddress.Loopback, 0);
        listener.Start();
        // Port 0 lets the system pick a free loopback port; the listener is disposed on return,
        // leaving the port free for slapd.
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    private void WaitUntilListening()
    {
        Stopwatch watch = Stopwatch.StartNew();
        // Retries a TCP connect every 100 ms for up to 20 seconds; a successful connect means
        // slapd listens, and an exited process ends the wait at once with its exit code.
        while (watch.Elapsed < TimeSpan.FromSeconds(20))
        {
            if (_slapd.HasExited)
                throw new InvalidOperationException($"slapd stopped at start (exit code {_slapd.ExitCode})");
            try
            {
                using TcpClient client = new();
                client.Connect(IPAddress.Loopback, Port);
                return;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }

        throw new TimeoutException($"slapd did not listen on 127.0.0.1:{Port}");
    }
}
