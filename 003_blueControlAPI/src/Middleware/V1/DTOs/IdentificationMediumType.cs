/*
 * Byte-backed with implicit values from 0 for Undefined to 14 for DigitalIdentificationMedium, so
 * the order of members fixes the numbers.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="Schliessmedientyp" />
/// </summary>
public enum IdentificationMediumType : byte
{
    Undefined,

    Key,

    Keycard,

    Tag,

    ProgrammingCard,

    SecurityCard,

    ActivationCard,

    GuestCard,

    Hse,

    ActiveKey,

    Wristband,
    
    ProgrammingAdapter,
    
    ControlKey,
    
    ForeignIdentificationMedium,
    
    DigitalIdentificationMedium
}
