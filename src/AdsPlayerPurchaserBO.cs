/*
 * Serializable data object with four integer ad settings, the same fields as AdsPlayerBO.
 */
using System;

[Serializable]
public class AdsPlayerPurchaserBO
{
	public int days_played_without_purchase;

	public int time_between_interstitial;

	public int percentage_heyzap;

	public int percentage_crosspromo;
}
