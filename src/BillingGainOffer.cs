/// <summary>
/// Billing gain that looks up its offer by the stored id and gives it, doing nothing when no
/// ManagerOffer instance exists.
/// </summary>
public class BillingGainOffer : IBillingGain
{
    public string id;

    public BillingGainOffer(string id)
    {
        this.id = id;
    }

    public void Give()
    {
        if (Singleton<ManagerOffer>.instance == null)
        {
            return;
        }

        Offer offer = Singleton<ManagerOffer>.instance.GetOfferById(id);
        offer.Give();
    }
}
