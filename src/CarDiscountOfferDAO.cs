/*
 * Expands each car price-offer row into up to four discount offers, skipping any offer whose
 * amount is not positive.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CarDiscountOfferDAO : GenericDAO {
	[SerializeField]
	CarOfferDiscountBO[] dataBO;

	public CarDiscountOfferDAO (EconomyBO economyData) : base(economyData) {
		dataBO = economyData.car_prices_offers;
	}

	public List<CarDiscountOffer> GetCarOffers() {
		List<CarDiscountOffer> newCarOffers = new List<CarDiscountOffer>();

		for (int i = 0, count = dataBO.Length; i < count; i++) {
			CarOfferDiscountBO carOfferBo = dataBO[i];
			// Blueprint offers use the car id cast to CurrencyType as their currency, and price
			// offers are always hard currency. Offer 1 of either kind pairs with discount_1 and
			// offer 2 with discount_2, so a row with all four amounts positive yields four offers
			// in that order.
			if (carOfferBo.blueprint_offer_1 > 0)
				newCarOffers.Add(new CarDiscountOffer(carOfferBo.car_id, (CurrencyType)carOfferBo.car_id, carOfferBo.blueprint_offer_1, carOfferBo.discount_1));
			
			if (carOfferBo.blueprint_offer_2 > 0)
				newCarOffers.Add(new CarDiscountOffer(carOfferBo.car_id, (CurrencyType)carOfferBo.car_id, carOfferBo.blueprint_offer_2, carOfferBo.discount_2));
			
			if (carOfferBo.price_offer_1 > 0)
				newCarOffers.Add(new CarDiscountOffer(carOfferBo.car_id, CurrencyType.HARD_CURRENCY, carOfferBo.price_offer_1, carOfferBo.discount_1));
			
			if (carOfferBo.price_offer_2 > 0)
				newCarOffers.Add(new CarDiscountOffer(carOfferBo.car_id, CurrencyType.HARD_CURRENCY, carOfferBo.price_offer_2, carOfferBo.discount_2));
		}

		return newCarOffers;
	}
}
