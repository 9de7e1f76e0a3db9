/*
 * Checks the privacy bridge through console output, where the FYBase stub prints each native call
 * as module, function and JSON. xUnit makes a new instance for each test, so each test's writer
 * holds only its own calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace FYPrivacy.Tests
{
    public class FYPrivacyTests
    {
        readonly StringWriter output = new StringWriter();

        public FYPrivacyTests() => Console.SetOut(output);

        [Fact]
        public void StartSendsInfoAndRegistersVersion()
        {
            FYPrivacyBridge.Instance.Start(new[] { "T" }, new Dictionary<string, string> { ["c"] = null }, "1", "k");
            // The expected lines end in \n, which matches Console.WriteLine only where
            // Environment.NewLine is \n. The null permission value is expected to appear as an
            // empty desc.
            Assert.Equal("FYPrivacy.start {\"protocolTitles\":[\"T\"],\"permissionInfos\":[{\"type\":\"c\",\"desc\":\"\"}],\"appid\":\"1\",\"appKey\":\"k\"}\nFYPrivacy.registVersion {\"FYPrivacy_Bridge_Version\":\"privacy\"}\n", output.ToString());
        }

        [Fact]
        public void CheckAuthAsksNativeSide()
        {
            FYPrivacyBridge.Instance.CheckAuth();
            Assert.Equal("FYPrivacy.checkAuth\n", output.ToString());
        }

        [Fact]
        public void AuthResultReachesCallback()
        {
            List<string> results = new List<string>();
            FYPrivacyBridge.Instance.FYPRAuthCallback = (agreed, useChannelPrivacy) => results.Add(agreed + " " + useChannelPrivacy);
            // The stub's Find throws unless an object with this name has been constructed.
            GameObject go = GameObject.Find("FYPrivacyBridgeCallback");
            go.SendMessage("FYPRAuthCallback", "{\"status\":\"1\",\"data\":{\"use_channel_privacy\":\"1\"}}");
            // Status is sent once as the string "1" and once as the number 0. Both must be
            // decoded, giving True True and then False False.
            go.SendMessage("FYPRAuthCallback", "{\"status\":0,\"data\":{\"use_channel_privacy\":\"0\"}}");
            Assert.Equal(new[] { "True True", "False False" }, results);
        }
    }
}
