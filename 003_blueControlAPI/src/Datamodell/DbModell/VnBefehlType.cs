/*
 * Int-backed command kinds numbered 0 to 5 in declaration order, GenericCommand last.
 */
namespace blueControlAPI.Datamodell.DbModell;

public enum VnBefehlType: int
{
    SetUnlockTime,
    SetEventLoggingActive,
    UseIdentmediumUnlockTime,
    ConfigurePermanentUnlocking,
    BlockIdentmedium,
    GenericCommand,
}
