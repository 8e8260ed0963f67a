// Stand-in for the OpenIAB billing plug-in (OnePF) and its OpenIABEventManager. No store is
// reached, and every purchase is answered unpaid. As a store's reply would, the answer comes on
// the next frame, through the events of the screen's OpenIABEventManager. Only a test's own call
// can make it answer paid: answersPaid is visible to the tests alone.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
    public class Purchase
    {
        public string Sku { get; internal set; }
    }

    public static class OpenIAB
    {
        internal static bool answersPaid;
        internal static readonly Queue<string> asked = new Queue<string>();

        public static void purchaseProduct(string sku, string developerPayload)
        {
            Console.WriteLine("Store: purchase of " + sku + " asked");
            asked.Enqueue(sku);
        }
    }
}

public class OpenIABEventManager : MonoBehaviour
{
    public static event Action<OnePF.Purchase> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;

    void Update()
    {
        while (OnePF.OpenIAB.asked.Count > 0)
        {
            string sku = OnePF.OpenIAB.asked.Dequeue();
            if (OnePF.OpenIAB.answersPaid)
            {
                Console.WriteLine("Store: " + sku + " paid");
                if (purchaseSucceededEvent != null)
                    purchaseSucceededEvent(new OnePF.Purchase { Sku = sku });
            }
            else
            {
                Console.WriteLine("Store: " + sku + " not paid");
                if (purchaseFailedEvent != null)
                    purchaseFailedEvent("not paid");
            }
        }
    }
}
