/*
 * Adds a list of SperrZeitraeume entries, each with a Beginn and an Ende date, to BasicWertemenge,
 * and builds the change log entry for that list. GetFeldAenderungsprotokollAsync answers only for
 * the SperrZeitraeume property and returns NoResult for every other property name. For the list it
 * compares the old and new entries and, when they differ, renders both as text through
 * ValueToStringAction. The static members also resolve IDfgKalenderManager and return the
 * DfgKalender FeldsteuerungObjektId.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

using IServiceResolver = blueControlAPI.Interface.Helper.DependencyInjection.IServiceResolver;

using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblDfgKalender")]
public class DfgKalender  : BasicWertemenge, IHasFeldsteuerungObjektId<DfgKalender>, IHasDataManager<DfgKalender>, IHasAenderungSonderlocke<DfgKalender>
{
    public static IBaseDataManager<DfgKalender> GetDataManager (IApiEnvironment apiEnvironment) =>
        apiEnvironment.ResolveService<IDfgKalenderManager>();

    /// <summary>
    /// The result is complete when the method returns, and Task.FromResult only fits it to the
    /// asynchronous signature. A Result that holds null means the list was compared and found
    /// unchanged.
    /// </summary>
    public static Task<OptionalResult<FeldAenderungsprotokoll>> GetFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment, DfgKalender alteEntity, DfgKalender neueEntity, string propertyName) =>
        Task.FromResult(propertyName switch
        {
            nameof(SperrZeitraeume) => OptionalResult.Result<FeldAenderungsprotokoll>(GetAufbuchberechtigungZeitListAenderungen(alteEntity, neueEntity)),
            _ => OptionalResult.NoResult<FeldAenderungsprotokoll>()
        });

    /// <summary>
    /// SequenceEqual uses the record's value equality and compares Beginn and Ende pairwise in list
    /// order. The same entries in a different order therefore count as a change and produce a
    /// protocol, while equal lists give null.
    /// </summary>
    private static FeldAenderungsprotokoll? GetAufbuchberechtigungZeitListAenderungen(DfgKalender alteEntity, DfgKalender neueEntity) =>
        alteEntity.SperrZeitraeume.SequenceEqual(neueEntity.SperrZeitraeume)
            ? null
            : new FeldAenderungsprotokoll
            {
                FeldBezeichnung = nameof(SperrZeitraeume),
                WertAlt = alteEntity.SperrZeitraeume.ToStringWithSeparator(ValueToStringAction, Environment.NewLine),
                WertNeu = neueEntity.SperrZeitraeume.ToStringWithSeparator(ValueToStringAction, Environment.NewLine),
            };

    /// <summary>
    /// The no-break spaces around the arrow stop line wrapping from separating an entry's two
    /// dates.
    /// </summary>
    private static void ValueToStringAction(StringBuilder sb, DfgKalenderEintrag e) =>
        sb.Append($"{e.Beginn:yyyy-MM-dd}\u00A0=>\u00A0{e.Ende:yyyy-MM-dd}");

    public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.DfgKalender;

    /// <summary>
    /// Starts empty, so comparing and rendering a new instance sees an empty list rather than null.
    /// </summary>
    public IList<DfgKalenderEintrag> SperrZeitraeume { get; set; } = [];

    public record DfgKalenderEintrag
    {
        public required DateOnly Beginn { get; set; }

        public required DateOnly Ende { get; set; }

        /// <summary>
        /// Declaring this copy constructor replaces the one the record would otherwise generate.
        /// SetsRequiredMembers tells the compiler that it sets Beginn and Ende, so with-expressions
        /// and derived records can use it without an initializer.
        /// </summary>
        [SetsRequiredMembers]
        protected DfgKalenderEintrag(DfgKalenderEintrag original)
        {
            Beginn = original.Beginn;
            Ende = original.Ende;
        }

        public DfgKalenderEintrag()
        {
        }
    }
}
