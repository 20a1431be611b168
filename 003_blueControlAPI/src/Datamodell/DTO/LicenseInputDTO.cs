using blueControlAPI.Helper;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Accepts a license key with an optional system number: with a system number it is a basic license
/// key, without one a package or module key.
/// </summary>
public class LicenseInputDTO : IValidatableObject
{
    public required string Key { get; init; }


    /// <summary>
    /// The attribute and Validate both enforce six characters; an empty string passes here and
    /// counts as not provided in Validate.
    /// </summary>
    [StringLength(6, MinimumLength = 6)]
    public string? SystemNumber { get; init; }

    /// <summary>
    /// Validates the input to allow only valid license keys, avoid the most common invalid input combinations,
    /// and own special cases of which none can be caught in db constraints.
    /// </summary>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // All failures are collected rather than returned on the first, so one request can report
        // several problems for Key and SystemNumber.
        var results = new List<ValidationResult>();

        // The system number needs to be exactly 6 characters long if provided
        if (SystemNumber?.Length > 0 && SystemNumber?.Length != 6)
        {
            results.Add(new ValidationResult("SystemNumber (if provided) must be exactly 6 characters long.", [
                nameof(SystemNumber)
            ]));
        }

        // If a SystemNumber is provided the Key can only be of a basic license / basislizenz
        if (SystemNumber?.Length > 0 && Key is not { Length: >= 25 })
        {
            // Basic license keys are at least 25 characters; a null Key also fails this check.
            results.Add(new ValidationResult("Providing SystemNumber implies a basic license. The Key length does not match this assumption.", [


                nameof(Key)
            ]));
        }

        // Case: A SystemNumber is not provided - the Key can only be a package license or individual module license
        if (string.IsNullOrEmpty(SystemNumber) && Key?.Length is not (>= 15 and <= 21))
        {
            // Module and package keys are 15 to 21 characters, so lengths 22 to 24 fail whether or
            // not SystemNumber is given.
            results.Add(new ValidationResult("Not providing SystemNumber implies a module key. The Key length does not match this assumption.", [


                nameof(Key)
            ]));
        }

        return results;
    }

    /// <summary>
    /// Assumes Validate has passed; the key is split before its length decides whether module
    /// fields are filled.
    /// </summary>
    internal LizenzDTO ToLizenzDto()
    {
        string[] keyParts = LicenceHelper.SplitBasicOrModulKey(Key);

        LizenzDTO lizenzDto = new()
        {
            Lizenzkey = Key,
            Systemnummer = SystemNumber
        };

        // Keys under 25 characters are module keys, so only they carry Modulnummer and Modulwert;
        // basic keys leave them at default.
        if (Key is not { Length: >= 25 })
        {
            lizenzDto.Modulnummer = LicenceHelper.GetModulnummer(keyParts);
            lizenzDto.Modulwert = LicenceHelper.GetModulwert(keyParts);
        }

        return lizenzDto;
    }
}
