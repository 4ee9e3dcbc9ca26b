/// <summary>
/// Serializable holder for campaign attribution fields filled from JSON tracking messages.
/// </summary>
public class CampaignTrackinggMessage
{
    public string source;
    public string medium;
    public string term;
    public string content;
    public string campaign;
}
