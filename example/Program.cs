/*
 * Starts the privacy bridge, asks for authorization, then passes each standard-input line to the
 * callback object as an auth result, which the registered callback prints.
 */
using System;
using System.Linq;
using FYPrivacy;
using UnityEngine;

namespace Example
{
    static class Program
    {
        static void Main(string[] args)
        {
            IFYPrivacy privacy = FYPrivacyBridge.Instance;
            privacy.FYPRAuthCallback = (agreed, useChannelPrivacy) => Console.WriteLine($"agreed={agreed} use_channel_privacy={useChannelPrivacy}");
            // Arguments are split at the first '=' only, so a=b=c gives key a and value b=c; a
            // repeated key makes ToDictionary throw.
            privacy.Start(args.Where(arg => !arg.Contains('=')).ToList(),
                args.Where(arg => arg.Contains('=')).Select(arg => arg.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]),
                "example-app", "example-key");
            privacy.CheckAuth();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                GameObject.Find("FYPrivacyBridgeCallback").SendMessage("FYPRAuthCallback", line);
            }
        }
    }
}
