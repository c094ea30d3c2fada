// Stand-in for the platform's billing service behind Soomla's market purchases: no payment can be
// made here, so every purchase answers unpaid.
using System;

namespace Soomla.Store
{
    static class Billing
    {
        /// <summary>Starts a purchase of the product; true only when it was paid.</summary>
        internal static bool Purchase(string productId)
        {
            Console.WriteLine("Billing: purchase of " + productId + " not paid");
            return false;
        }
    }
}
