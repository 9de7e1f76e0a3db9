// Stand-in for FYBase, the FY SDK's base library.
using System;
using System.Collections;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FYBase
{
    public class FYSDKJsonData
    {
        public JToken Token;

        public FYSDKJsonData(IEnumerable list = null) => Token = list == null ? (JToken)new JObject() : new JArray(list.Cast<object>().Select(item => item is FYSDKJsonData data ? data.Token : item));

        public FYSDKJsonData this[string key]
        {
            get => new FYSDKJsonData { Token = Token[key] };
            set => Token[key] = value.Token;
        }

        public static implicit operator FYSDKJsonData(string value) => new FYSDKJsonData { Token = value };

        public void Add(FYSDKJsonData item) => ((JArray)Token).Add(item.Token);

        public override string ToString() => Token is JValue ? (string)Token : Token.ToString(Formatting.None);
    }

    public static class FYSDKJsonMapper
    {
        public static FYSDKJsonData ToObject(string json) => new FYSDKJsonData { Token = JToken.Parse(json) };
    }

    public static class PlatformUtil
    {
        public static void CallFunc_Init(string module, string func, FYSDKJsonData data) => CallFunc(module, func, data);

        public static void CallFunc(string module, string func, FYSDKJsonData data) => Console.WriteLine($"{module}.{func} {data}".TrimEnd());

        public static void RegistModule(string key, string module, string func, string version) => CallFunc(module, func, new FYSDKJsonData { [key] = version });
    }
}
