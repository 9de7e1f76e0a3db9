using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace FYPrivacy.Tests
{
    public class FYPrivacyTests
    {
        static string Run(Action job)
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            job();
            return output.ToString();
        }

        [Fact]
        public void StartSendsInfoAndRegistersVersion()
        {
            string output = Run(() => FYPrivacyBridge.Instance.Start(new[] { "T" }, new Dictionary<string, string> { ["camera"] = null }, "1", "k"));
            Assert.Equal("FYPrivacy.start {\"protocolTitles\":[\"T\"],\"permissionInfos\":[{\"type\":\"camera\",\"desc\":\"\"}],\"appid\":\"1\",\"appKey\":\"k\"}\nFYPrivacy.registVersion {\"FYPrivacy_Bridge_Version\":\"privacy\"}\n", output);
        }

        [Fact]
        public void CheckAuthAsksNativeSide() => Assert.Equal("FYPrivacy.checkAuth\n", Run(FYPrivacyBridge.Instance.CheckAuth));
    }
}
