/*
 * Protobuf enum of BookUpType options numbered 0 to 3, where each member is paired with an
 * English-named alias of the same value.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Tap;

public enum BookUpType {
    [pbr::OriginalName("KeineIntervallaufbuchungen")] KeineIntervallaufbuchungen = 0,
    /// <summary>
    /// PreferredAlias = false makes protobuf format the value with the German name, so None, Hours,
    /// Days and Weekday only serve C# code; zero, the unset default, is KeineIntervallaufbuchungen.
    /// </summary>
    [pbr::OriginalName("KeineIntervallaufbuchungen", PreferredAlias = false)] None = 0,
    [pbr::OriginalName("AufbuchungenInStunden")] AufbuchungenInStunden = 1,
    [pbr::OriginalName("AufbuchungenInStunden", PreferredAlias = false)] Hours = 1,
    [pbr::OriginalName("AufbuchungenInTagen")] AufbuchungenInTagen = 2,
    [pbr::OriginalName("AufbuchungenInTagen", PreferredAlias = false)] Days = 2,
    [pbr::OriginalName("AufbuchungenInWochentagen")] AufbuchungenInWochentagen = 3,
    [pbr::OriginalName("AufbuchungenInWochentagen", PreferredAlias = false)] Weekday = 3,
}

#endregion
