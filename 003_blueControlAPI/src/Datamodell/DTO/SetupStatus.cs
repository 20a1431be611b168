namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Steps are ordered by their values, 100 apart. Administration at 299 sorts just before
/// Passwortsicherheit. SetupAbgeschlossen at 9999 is above every step;
/// Initialized (10000) is an end state beside it, not a step.
/// </summary>
public enum SetupStatus
{
    Start = 0,

    BasisLizenz = 100,

    ModulLizenzen = 200,

    Administration = 299,

    Passwortsicherheit = 300,

    AdministratorEinrichten = 400,

    FirmaKontakt = 500,

    Standorte = 600,

    Service_Erreichbar = 699,

    Programmiergeraet = 700,

    MailServer = 800,

    ActDatei = 900,

    Programmierkarte = 1000,

    Zeitprofile = 1100,

    BdeDatei = 1200,

    Datensicherung = 1300,

    Datenschutz = 1400,

    SoftwareMaintenanceAgreement = 1500,

    SetupAbgeschlossen = 9999,

    Initialized = 10000,
}
