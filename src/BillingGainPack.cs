/// <summary>
/// Billing gain that hands its stored Price to ManagerBilling's Give.
/// </summary>
public class BillingGainPack : IBillingGain
{
    public Price gain;

    public BillingGainPack(Price gain)
    {
        this.gain = gain;
    }

    public void Give()
    {
        Singleton<ManagerBilling>.instance.Give(gain);
    }
}
