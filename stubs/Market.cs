// Stand-in for the app store's billing (the market): no store and no payment. Every purchase answers unpaid;
// only a test's own call to AnswerPaidForTests makes it answer paid.
using System;
using UnityEngine;

public static class Market
{
    private static bool answerPaid;

    public static string currencyISOCode { get { return "EUR"; } }

    public static void AnswerPaidForTests(bool paid)
    {
        answerPaid = paid;
    }

    public static void Purchase(string productId, Action<bool> onResult)
    {
        Debug.Log("Market: " + productId + (answerPaid ? " paid" : " not paid"));
        onResult(answerPaid);
    }
}
