/*
 * Sets the password rules: a minimum length from 4 to 99 (default 8), case, numeral and
 * special-character requirements all on by default, and a temporary password validity from 1 to
 * 24.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class PasswortrichtlinienDTO
{
    [Range(4, 99)]
    public int MinPasswordLength { get; set; } = 8;
    public bool PasswortUpperLowerCase { get; set; } = true;
    public bool PasswortNumeral { get; set; } = true;
    public bool PasswortSpecialCharacter { get; set; } = true;

    [Range(1, 24)]
    public int TemporaryPasswordValidity { get; set; } = 24;
}
