// Replacement for the library Tpm2Lib, which the package registry does not serve.
// A TPM is a device: this stand-in has no way to reach one, so opening a device always fails the way the
// callers (TpmEncryption, DbKeyEncryption, AnlagenManager) expect when no TPM is present ("TbsTpmNotFound"),
// and they take their own no-TPM path. The types below are what those callers name.
namespace Tpm2Lib;

/// <summary>The connection to a TPM.</summary>
public abstract class Tpm2Device : IDisposable
{
    /// <summary>Opens the device. No TPM can be reached through this replacement, so this always fails.</summary>
    public virtual void Connect()
    {
        throw new TpmException($"TbsTpmNotFound: no TPM device is present ({GetType().Name})");
    }

    public void Dispose()
    {
        GC.SuppressFinalize(this);
    }
}

/// <summary>The TPM of Windows, reached through TBS.</summary>
public class TbsDevice : Tpm2Device
{
}

/// <summary>The TPM of Linux, reached through /dev/tpm0 or the resource manager /dev/tpmrm0.</summary>
public class LinuxTpmDevice : Tpm2Device
{
}

public class TpmException : Exception
{
    public TpmException(string message) : base(message)
    {
    }
}

/// <summary>The commands sent to a TPM. Made only from a connected device, which this replacement never
/// has; every command therefore fails as a TPM that is not there.</summary>
public class Tpm2 : IDisposable
{
    private bool _lastCommandSucceeded;

    public Tpm2(Tpm2Device device)
    {
        ArgumentNullException.ThrowIfNull(device);
    }

    public Tpm2 _ExpectResponses(params TpmRc[] responses) => this;

    public bool _LastCommandSucceeded() => _lastCommandSucceeded;

    public TpmPublic ReadPublic(TpmHandle objectHandle, out byte[] name, out byte[] qualifiedName)
        => throw NoDevice();

    public void EvictControl(TpmHandle auth, TpmHandle objectHandle, TpmHandle persistentHandle)
        => throw NoDevice();

    public void FlushContext(TpmHandle flushHandle)
        => throw NoDevice();

    public TpmHandle CreatePrimary(TpmHandle primaryHandle, SensitiveCreate inSensitive, TpmPublic inPublic,
        byte[] outsideInfo, PcrSelection[] creationPcr, out TpmPublic outPublic, out byte[] creationData,
        out byte[] creationHash, out byte[] creationTicket)
        => throw NoDevice();

    public TpmPrivate Create(TpmHandle parentHandle, SensitiveCreate inSensitive, TpmPublic inPublic,
        byte[]? outsideInfo, PcrSelection[] creationPcr, out TpmPublic outPublic, out byte[] creationData,
        out byte[] creationHash, out byte[] creationTicket)
        => throw NoDevice();

    public TpmHandle Load(TpmHandle parentHandle, TpmPrivate inPrivate, TpmPublic inPublic)
        => throw NoDevice();

    public byte[] RsaEncrypt(TpmHandle keyHandle, byte[] message, IAsymSchemeUnion inScheme, byte[]? label)
        => throw NoDevice();

    public byte[] RsaDecrypt(TpmHandle keyHandle, byte[] cipherText, IAsymSchemeUnion inScheme, byte[]? label)
        => throw NoDevice();

    public void Dispose()
    {
        GC.SuppressFinalize(this);
    }

    private TpmException NoDevice()
    {
        _lastCommandSucceeded = false;
        return new TpmException("TbsTpmNotFound: no TPM device is present");
    }
}

public class TpmHandle
{
    public TpmHandle(uint handle)
    {
        this.handle = handle;
    }

    public uint handle;

    public byte[]? Auth { get; set; }
}

public enum TpmRh : uint
{
    Owner = 0x40000001
}

public enum TpmRc : uint
{
    Success = 0x000,
    NvSpace = 0x14B,
    NvDefined = 0x14C
}

/// <summary>Handle ranges: persistent objects of the owner lie below HswPersistentDynamic.</summary>
public enum TpmHc : uint
{
    HswPersistentDynamic = 0x81800000
}

public enum TpmAlgId : ushort
{
    Null = 0x0010,
    Sha256 = 0x000B,
    Aes = 0x0006,
    Cfb = 0x0043
}

[Flags]
public enum ObjectAttr : uint
{
    FixedTPM = 0x2,
    FixedParent = 0x10,
    SensitiveDataOrigin = 0x20,
    UserWithAuth = 0x40,
    Restricted = 0x10000,
    Decrypt = 0x20000,
    Sign = 0x40000
}

public static class Globs
{
    public static byte[] GetRandomBytes(int numBytes) => System.Security.Cryptography.RandomNumberGenerator.GetBytes(numBytes);
}

public class SensitiveCreate(byte[] userAuth, byte[]? data)
{
    public byte[] userAuth = userAuth;
    public byte[]? data = data;
}

public class TpmPublic(TpmAlgId nameAlg, ObjectAttr objectAttributes, byte[]? authPolicy, RsaParms parameters, Tpm2bPublicKeyRsa unique)
{
    public TpmAlgId nameAlg = nameAlg;
    public ObjectAttr objectAttributes = objectAttributes;
    public byte[]? authPolicy = authPolicy;
    public RsaParms parameters = parameters;
    public Tpm2bPublicKeyRsa unique = unique;
}

public class RsaParms(SymDefObject symmetric, IAsymSchemeUnion scheme, ushort keyBits, uint exponent)
{
    public SymDefObject symmetric = symmetric;
    public IAsymSchemeUnion scheme = scheme;
    public ushort keyBits = keyBits;
    public uint exponent = exponent;
}

public class SymDefObject
{
    public SymDefObject() : this(TpmAlgId.Null, 0, TpmAlgId.Null)
    {
    }

    public SymDefObject(TpmAlgId algorithm, ushort keyBits, TpmAlgId mode)
    {
        Algorithm = algorithm;
        KeyBits = keyBits;
        Mode = mode;
    }

    public TpmAlgId Algorithm { get; }

    public ushort KeyBits { get; }

    public TpmAlgId Mode { get; }
}

public interface IAsymSchemeUnion
{
}

public class NullAsymScheme : IAsymSchemeUnion
{
}

public class SchemeOaep(TpmAlgId hashAlg) : IAsymSchemeUnion
{
    public TpmAlgId hashAlg = hashAlg;
}

public class Tpm2bPublicKeyRsa
{
    public byte[] buffer = [];
}

public class PcrSelection(TpmAlgId hash, uint[] pcrs, uint pcrSelectMin)
{
    public TpmAlgId hash = hash;
    public uint[] pcrs = pcrs;
    public uint pcrSelectMin = pcrSelectMin;
}

public class TpmPrivate
{
    public byte[] buffer = [];
}
