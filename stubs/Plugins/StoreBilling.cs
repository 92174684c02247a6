// Billing stand-in for the platform store's purchase service. It never charges and answers every
// purchase unpaid; only a test's own code may set answersPaid to make it answer paid.
using UnityEngine;

public static class StoreBilling
{
    /// <summary>False: every purchase answers unpaid. Set only by a test.</summary>
    public static bool answersPaid;

    /// <summary>Asks to buy productId; onResult gets at once whether it was paid.</summary>
    public static void Purchase(string productId, System.Action<bool> onResult)
    {
        Debug.Log("StoreBilling: " + productId + (answersPaid ? " paid" : " not paid"));
        onResult(answersPaid);
    }
}
