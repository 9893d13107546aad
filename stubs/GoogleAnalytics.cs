// Stand-in of the Google Analytics client, not the service: a hit is printed and kept, nothing is sent.
using System;
using System.Collections.Generic;

namespace GoogleAnalytics
{
    public static class Client
    {
        public static readonly List<string> hits = new List<string>();

        public static void SendEventHit(string category, string action, string label, long value, bool nonInteractive)
        {
            string hit = category + " " + action + " " + label + " " + value;
            hits.Add(hit);
            Console.WriteLine("analytics: " + hit);
        }
    }
}
