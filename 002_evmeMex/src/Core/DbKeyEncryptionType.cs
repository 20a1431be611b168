/*
 * The numbers are fixed because a database integer is cast directly to this type.
 */
namespace evmeMex.Core;

public enum DbKeyEncryptionType
{
	Keine = 0,
	Argon2AESGCM = 1,
	TPM = 2
}
