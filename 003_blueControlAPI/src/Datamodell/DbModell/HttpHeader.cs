using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// One HTTP header sent with a webhook call; the rows are removed together with their webhook.
    /// </summary>
    [Table("tblWebhookHeader")]
    public class HttpHeader : BaseDataFields
    {
        [Column("name")]
        public required string Name { get; set; }

        [Column("value")]
        public required string Value { get; set; }
    }
}
