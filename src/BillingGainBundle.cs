/// <summary>
/// Billing gain whose Give ignores its stored id and grants ManagerBundle's current bundle.
/// </summary>
public class BillingGainBundle : IBillingGain
{
    public string id;

    public BillingGainBundle(string id)
    {
        this.id = id;
    }

    public void Give()
    {
        Singleton<ManagerBundle>.instance.GiveCurrentBundle();
    }
}
