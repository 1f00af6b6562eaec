using System;
using Server.Tools;
using UnityEngine;

namespace SolraViaEngine.GameEngine.Common
{
    public static class ConvertExt
    {
        public static int SafeConvertToInt32(string str)
        {
            return LibExt.SafeToInt32(str);
        }
    }

    /// <summary>
    /// The debug overlays of the map: obstacles and safe zones. Made on first use.
    /// </summary>
    public class DebugInfo : MonoBehaviour
    {
        private static DebugInfo instance;
        private bool showZhangAiWu, showAnQuanQu;

        public static DebugInfo Instance
        {
            get
            {
                if (instance == null)
                    new GameObject("DebugInfo").AddComponent<DebugInfo>();
                return instance;
            }
        }

        private void Awake()
        {
            instance = this;
        }

        /// <summary>Shows the obstacles of the map.</summary>
        public bool ShowZhangAiWu
        {
            get { return showZhangAiWu; }
            set { showZhangAiWu = Switch(showZhangAiWu, value, "Obstacles"); }
        }

        /// <summary>Shows the safe zones of the map.</summary>
        public bool ShowAnQuanQu
        {
            get { return showAnQuanQu; }
            set { showAnQuanQu = Switch(showAnQuanQu, value, "Safe zones"); }
        }

        private static bool Switch(bool was, bool now, string what)
        {
            if (was != now)
                Debug.Log(what + (now ? " shown" : " hidden"));
            return now;
        }
    }
}
