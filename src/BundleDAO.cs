/*
 * Turns the economy data's bundle and starter-pack rows into store bundles and billing entries.
 * Bundle rows count only when both value_1 and value_2 are positive. The starter pack is always
 * the first starter_pack row, so an empty array throws IndexOutOfRangeException in every method
 * that reads it. Store ids are a fixed prefix plus the row id, while the fake billing list keys
 * each entry by console_id instead.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class BundleDAO : GenericDAO {

	[SerializeField]
	BundleBO[] dataBO;
	[SerializeField]
	BundleStarterBO[] bundlesStarterPack;

	public BundleDAO(EconomyBO economyData) : base(economyData) {
		this.dataBO = economyData.bundles;
		this.bundlesStarterPack = economyData.starter_pack;
	}

	public List<Bundle> GetBundles() {
		List<Bundle> newBundles = new List<Bundle>();

		for (int i = 0, count = dataBO.Length; i < count; i++) {
			BundleBO currentBundleBO = dataBO[i];

			// item_1 must name a CurrencyType member, or Enum.Parse throws ArgumentException; the
			// second value is always paid in hard currency.
			if (currentBundleBO.value_1 > 0 && currentBundleBO.value_2 > 0)
				newBundles.Add(new Bundle("com.aim.cars." + currentBundleBO.bundle_id, 
				                          currentBundleBO.console_id, 
				                          (CurrencyType)Enum.Parse(typeof(CurrencyType), 
				                                                   currentBundleBO.item_1), 
				                          currentBundleBO.value_1, 
				                          CurrencyType.HARD_CURRENCY, 
				                          currentBundleBO.value_2,
				                          currentBundleBO.discount));
		}

		return newBundles;
	}

	public Bundle GetStarterBundle() {
		// Built fresh on each call, with the same prefix and parsing rules as GetBundles.
		BundleStarterBO currentBundleBO = bundlesStarterPack[0];

		return new Bundle("com.aim.cars." + currentBundleBO.id, 
		                  currentBundleBO.console_id, 
		                  (CurrencyType)Enum.Parse(typeof(CurrencyType), 
		                                           currentBundleBO.item_1), 
		                  currentBundleBO.value_1, 
		                  CurrencyType.HARD_CURRENCY, 
		                  currentBundleBO.value_2,
		                  currentBundleBO.discount);
	}

	public VirtualBundle[] GetBundlestToBillingManager() {
		List<VirtualBundle> newBundles = new List<VirtualBundle>();

		//StarterPackBundle
		BundleStarterBO currentBundleBO = bundlesStarterPack[0];
		// The starter pack is listed first with a fixed market price of 1.99, and every other
		// qualifying bundle gets a fixed 4.99.
		newBundles.Add(new VirtualBundle("com.aim.cars." + currentBundleBO.id, 
		                          CreditStore.BUNDLE, 
		                          new BillingGainBundle(currentBundleBO.id), 
		                   		  new PurchaseTypeMarket(currentBundleBO.console_id, 1.99)));

		for (int i = 0, count = dataBO.Length; i < count; i++) {
			BundleBO currentBundle = dataBO[i];

			if (currentBundle.value_1 > 0 && currentBundle.value_2 > 0)
				newBundles.Add(new VirtualBundle("com.aim.cars." + currentBundle.bundle_id, 
				                          CreditStore.BUNDLE, 
				                          new BillingGainBundle(currentBundle.bundle_id), 
				                   		  new PurchaseTypeMarket(currentBundle.console_id, 4.99)));
		}

		return newBundles.ToArray();
	}
	
	public VirtualBundle[] GetBundlestFakeToBillingManager() {
		List<string> idAdd = new List<string>();
		List<VirtualBundle> newBundles = new List<VirtualBundle>();

		//StarterPackBundle
		BundleStarterBO currentBundleBO = bundlesStarterPack[0];
		newBundles.Add(new VirtualBundle(currentBundleBO.console_id, 
		                                 CreditStore.BUNDLE, 
		                                 new BillingGainBundle(currentBundleBO.console_id), 
		                                 new PurchaseTypeMarket(currentBundleBO.console_id, 1.99)));

		for (int i = 0, count = dataBO.Length; i < count; i++) {
			BundleBO currentBundle = dataBO[i];

			// idAdd keeps the console ids already added, so a later row sharing a console_id is
			// skipped: rows A and B with the same console id and positive values give one entry.
			// The starter pack's console_id is not put in idAdd, so a bundle row with that id
			// still appears.
			if (currentBundle.value_1 > 0 && currentBundle.value_2 > 0 && !idAdd.Contains(currentBundle.console_id)) {
				newBundles.Add(new VirtualBundle(currentBundle.console_id, 
			                                 CreditStore.BUNDLE, 
			                                 new BillingGainBundle(currentBundle.console_id), 
			                                 new PurchaseTypeMarket(currentBundle.console_id, 4.99)));
				
				idAdd.Add(currentBundle.console_id);
			}
		}
		
		return newBundles.ToArray();
	}

	public int GetStarterBundleTimer() {
		// Reads only the first starter-pack row's timer.
		return bundlesStarterPack[0].timer;
	}
}
