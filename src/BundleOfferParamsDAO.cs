/*
 * Exposes bundle offer timing from the economy data, always reading the first parameter entry, so
 * the economy data must hold at least one.
 */
using System;
using UnityEngine;

[Serializable]
public class BundleOfferParamsDAO : GenericDAO
{
	[SerializeField] 
	private BundleCarOfferParamsBO [] dataBO;
	public BundleOfferParamsDAO(EconomyBO economyData) : base (economyData)
	{
		dataBO = economyData.bundle_offer_parameters;
	}

	float GetCoolDownMin()
	{
		return dataBO[0].cooldown_min;
	}
	float GetCoolDownMax()
	{
		return dataBO[0].cooldown_max;
	}
	public float GetOfferTime()
	{
		return dataBO[0].offer_time;
	}
	public float GetRandomTime()
	{
		// The cooldown is drawn between the configured minimum and maximum.
		return AxesRandom.Range(GetCoolDownMin(),GetCoolDownMax());
	}
}
