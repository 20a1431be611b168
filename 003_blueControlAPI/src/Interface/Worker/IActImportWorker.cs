/*
 * Imports an ACT file from a stream for a Benutzer and principal together with a hotline code. A
 * second variant also involves an Aktivierungskarte and flags whether this is its initial read.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.Helper.Authentication;
using System.IO;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.Worker;

public interface IActImportWorker
{
    Task ImportActFileAsync(
        Benutzer benutzer,
        IBlueControlPrincipal principal,
        Stream actFileStream,
        string hotlineCode);

    Task ImportActFileWithAktivierungskarteAsync(
        Benutzer benutzer,
        IBlueControlPrincipal principal,
        Stream actFileStream,
        bool initialesLesenDerAktivierungskarte,
        string hotlineCode);
}
