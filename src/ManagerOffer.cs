using System.Collections.Generic;

/// <summary>
/// The car discount offers of CarDiscountOfferDAO, found by id.
/// </summary>
public class ManagerOffer : Singleton<ManagerOffer> {

	private List<CarDiscountOffer> offers;

	void Start() {
		offers = Singleton<EconomyManager>.instance.carDiscountOfferDAO.GetCarOffers();
	}

	public Offer GetOfferById(string id) {
		return offers.Find(x => x.id == id);
	}
}
