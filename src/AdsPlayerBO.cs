using System;

/// <summary>
/// Same four fields as AdsPlayerPurchaserBO, kept as a separate serializable type.
/// </summary>
[Serializable]
public class AdsPlayerBO
{
	public int days_played_without_purchase;

	public int time_between_interstitial;

	public int percentage_heyzap;

	public int percentage_crosspromo;
}
