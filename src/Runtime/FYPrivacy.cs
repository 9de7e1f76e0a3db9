/*
 * A lazily created singleton passes privacy setup and consent checks to the platform layer through
 * PlatformUtil, and a scene-persistent receiver turns the platform's JSON reply into two flags.
 * Start packs protocol titles, permission pairs, app id and key into one JSON object, sends it,
 * then registers a bridge version. CheckAuth sends no payload, and its result comes back later
 * through the receiver and the FYPRAuthCallback delegate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FYBase;

namespace FYPrivacy
{
    /// <summary>
    /// FYPrivacy 接口类
    /// </summary>
    public interface IFYPrivacy
    {
        /// <summary>
        /// 注入相关信息
        /// 一般在各种SDK初始化前调用
        /// </summary>
        /// <param name="protocolTitles">协议名称列表</param>
        /// <param name="permissionInfos">权限申请信息</param>
        /// <param name="appId">游戏appId</param>
        /// <param name="appKey">游戏appKey</param>
        void Start(
            IList<string> protocolTitles = null,
            IDictionary<string, string> permissionInfos = null,
            string appId = "",
            string appKey = "");

        /// <summary>
        /// 检测隐私授权并打开隐私授权弹窗
        /// </summary>
        void CheckAuth();

        /// <summary>
        /// 隐私授权结果回调代理
        /// </summary>
        Action<bool, bool> FYPRAuthCallback { set; get; }
    }

    public static class FYPrivacyBridge
    {
        private static IFYPrivacy instance;
        public static IFYPrivacy Instance
        {
            get
            {
                // The first access creates both the implementation and its receiver object, and
                // DontDestroyOnLoad keeps that receiver alive across scene loads.
                if (instance == null)
                {
                    instance = new FYPrivacy();

                    GameObject go = new GameObject("FYPrivacyBridgeCallback");
                    GameObject.DontDestroyOnLoad(go);
                    go.AddComponent<FYPrivacyBridgeCallback>();
                }
                return instance;
            }
        }
    }

    class FYPrivacyBridgeCallback : MonoBehaviour
    {
        /// <summary>
        /// For a reply such as {"status":"1","data":{"use_channel_privacy":"1"}}, the callback gets
        /// (true, true), and any other status string gives false for the first flag.
        /// </summary>
        private void FYPRAuthCallback(string infoJson)
        {
            FYSDKJsonData info = FYSDKJsonMapper.ToObject(infoJson);
            string status = info["status"].ToString();
            FYPrivacyBridge.Instance.FYPRAuthCallback?.Invoke("1".Equals(status), "1".Equals(info["data"]["use_channel_privacy"].ToString()));
        }
    }

    class FYPrivacy : IFYPrivacy
    {
        Action<bool, bool> IFYPrivacy.FYPRAuthCallback { get; set; }

        void IFYPrivacy.Start(IList<string> protocolTitles, IDictionary<string, string> permissionInfos,
            string appId, string appKey)
        {
            // A null list becomes an empty array, so the payload always carries both list keys.
            FYSDKJsonData protocolTitlesData = new FYSDKJsonData(protocolTitles ?? new List<string>());
            FYSDKJsonData permissionInfosData = new FYSDKJsonData(new List<FYSDKJsonData>());
            permissionInfos = permissionInfos ?? new Dictionary<string, string>();
            // Each entry becomes an object with type and desc, so {"camera":"take photos"} turns
            // into [{"type":"camera","desc":"take photos"}], and a null value becomes an empty
            // string.
            foreach (var item in permissionInfos)
            {
                permissionInfosData.Add(
                    new FYSDKJsonData()
                    {
                        ["type"] = item.Key ?? "",
                        ["desc"] = item.Value ?? "",
                    }
                );
            }

            FYSDKJsonData data = new FYSDKJsonData()
            {
                ["protocolTitles"] = protocolTitlesData,
                ["permissionInfos"] = permissionInfosData,
                ["appid"] = appId,
                ["appKey"] = appKey,
            };

            PlatformUtil.CallFunc_Init("FYPrivacy", "start", data);

            // This runs only after the start call has been sent.
            PlatformUtil.RegistModule("FYPrivacy_Bridge_Version",
                "FYPrivacy",
                "registVersion", "privacy");
        }

        void IFYPrivacy.CheckAuth()
        {
            PlatformUtil.CallFunc("FYPrivacy", "checkAuth", null);
        }
    }
}
