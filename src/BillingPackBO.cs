/*
 * Serializable data object pairing an integer pack with an integer price.
 */
using System;

[Serializable]
public class BillingPackBO
{
	public int pack;

	public int price;
}
