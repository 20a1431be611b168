namespace blueControlAPI.Helper;

/// <summary>
/// Describes the PC a user works from; every property may be null.
/// </summary>
public class UserSummary {
    #region Properties

    /// <summary>
    ///     Der PC-Benutzername
    /// </summary>
    public string? BenutzerName { get; set; }

    /// <summary>
    ///     Der dargestellte Benutzername des PCs
    /// </summary>
    public string? PgBezeichnung { get; set; }

    /// <summary>
    ///     Die IP-Adresse des PCs
    /// </summary>
    public string? PgIpAdresse { get; set; }

    #endregion
}
