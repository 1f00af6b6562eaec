using System;
using SolraViaEngine.GameEngine.Logic;
using UnityEngine;

namespace SolraViaEngine.GameFramework.Network
{
    public static class GMessageW
    {
        /// <summary>A message box was answered.</summary>
        public const int GAME_HILLT_CALLBACK = 501;
    }

    /// <summary>A message with its data, or the callback that takes an answer.</summary>
    public class EventData
    {
        public int MsgID;
        public object Data;
        public Action<object> Callback;

        public EventData(int msgID, object data)
        {
            MsgID = msgID;
            Data = data;
        }

        public EventData(int msgID, Action<object> callback)
        {
            MsgID = msgID;
            Callback = callback;
        }
    }

    /// <summary>A text box of a message box.</summary>
    public class InputText
    {
        public string Label;
        public string Text = string.Empty;

        public static InputText Create(string label)
        {
            return new InputText { Label = label };
        }

        public static string GetStr(InputText input)
        {
            return input == null ? string.Empty : input.Text;
        }
    }

    /// <summary>
    /// A message box: its text, an optional text box and two buttons. An answer calls back with
    /// { the button's text, an EventData whose Data is the text box } and closes the box.
    /// </summary>
    public class MessageBox : MonoBehaviour
    {
        public static MessageBox Current;

        private string title, ok, cancel;
        private InputText input;
        private EventData callback;

        /// <summary>Args: text, OK text, Cancel text, then an InputText and an EventData callback, each optional. A box already open stays as it is.</summary>
        public static void Show(object[] args)
        {
            if (Current != null)
                return;
            Current = new GameObject("MessageBox").AddComponent<MessageBox>();
            Current.title = (string)args[0];
            Current.ok = (string)args[1];
            Current.cancel = (string)args[2];
            foreach (object arg in args)
            {
                if (arg is InputText)
                    Current.input = (InputText)arg;
                else if (arg is EventData)
                    Current.callback = (EventData)arg;
            }
            Debug.Log(string.Format("Message box: {0} [{1}] [{2}]", Current.title, Current.ok, Current.cancel));
        }

        private void OnGUI()
        {
            GUILayout.BeginArea(new Rect(Screen.width / 3, Screen.height / 3, Screen.width / 3, Screen.height / 4));
            GUILayout.Label(title);
            if (input != null)
                input.Text = GUILayout.TextField(input.Text, 40);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button(ok))
                Answer(ok);
            else if (GUILayout.Button(cancel))
                Answer(cancel);
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }

        private void Answer(string button)
        {
            Current = null;
            Destroy(gameObject);
            Debug.Log("Message box answered: " + button);
            if (callback != null && callback.Callback != null)
                callback.Callback(new object[] { button, new EventData(callback.MsgID, input) });
        }
    }
}
