// Stand-in for the game-analytics SDK that CollectInfoManager wraps (TalkingData): it records each
// event in memory (Events) and writes it to standard output instead of sending it to the vendor.
// The device id is made once per device and kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TalkingData
{
    public static class TalkingDataGA
    {
        public static readonly List<KeyValuePair<string, Dictionary<string, string>>> Events = new List<KeyValuePair<string, Dictionary<string, string>>>();

        public static string GetDeviceId()
        {
            if (!PlayerPrefs.HasKey("TDDeviceId")) PlayerPrefs.SetString("TDDeviceId", Guid.NewGuid().ToString("N"));
            return PlayerPrefs.GetString("TDDeviceId");
        }

        public static void OnEvent(string eventId, Dictionary<string, string> eventData)
        {
            Events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventId, eventData));
            Debug.Log("Analytics: " + eventId + " " + string.Join(", ", eventData.Select(e => e.Key + "=" + e.Value)));
        }
    }
}
