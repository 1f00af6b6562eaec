using System;
using System.Collections.Generic;
using Client;
using SolraViaEngine.GameEngine.Logic;
using UnityEngine;

/// <summary>
/// The base of the GM panel: a behaviour holding the child windows it shows.
/// </summary>
public class BasePlayZone : MonoBehaviour
{
    /// <summary>The child windows of the panel.</summary>
    protected List<GChildWindow> Container = new List<GChildWindow>();
}

namespace Client
{
    public enum ChildWindowModalType
    {
        None,
        Translucent,
        Translucent2,
    }

    /// <summary>
    /// A child window of the UI: a layer at its ZIndex, modal as its type says.
    /// </summary>
    public class GChildWindow : MonoBehaviour
    {
        public ChildWindowModalType ModalType;
        public int ZIndex;
        private bool visibility;

        public bool Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility != value)
                    Debug.Log(string.Format("{0} ({1}, z {2}) {3}", name, ModalType, ZIndex, value ? "shown" : "hidden"));
                visibility = value;
            }
        }
    }

    public static class U3DUtils
    {
        /// <summary>A new object holding a T.</summary>
        public static T NEW<T>() where T : Component
        {
            return new GameObject(typeof(T).Name).AddComponent<T>();
        }
    }

    public static class GGoodTips
    {
        /// <summary>The goods whose tip was shown last.</summary>
        public static int LastGoodsID;
    }

    public static class MySettingLockScreenMessageBoxPart
    {
        /// <summary>Asks for the screen size, unless it was answered already.</summary>
        public static void ShowSettingScreenSizeTip()
        {
            if (Global.Data.SysSetting.ScreenLockSizeWindowFinish)
                return;
            Debug.Log(string.Format("Screen size tip: lock the screen at {0}x{1}?", Screen.width, Screen.height));
        }
    }
}
