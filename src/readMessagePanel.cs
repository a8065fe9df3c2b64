using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace GalbetixGUI
{
    /// <summary>
    /// Dialogue panel (Prefabs/public/talkPanel): one line of Resources "Data/talk"; a click closes
    /// it, then calls the callback it was shown with.
    /// </summary>
    public class readMessagePanel : MonoBehaviour
    {
        public delegate void talkOverCallback();

        private static Dictionary<string, Dictionary<string, string>> talkDire;
        private Text info;
        private talkOverCallback callback;

        // Set up in Awake: showTalk is called right after the panel is made.
        void Awake()
        {
            if (talkDire == null)
            {
                talkDire = biaobaiTalk.read("Data/talk");
            }
            info = transform.Find("Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(transform, Click, "onClick");
        }

        public void showTalk(int id, talkOverCallback CB)
        {
            info.text = biaobaiTalk.find(talkDire, id);
            callback = CB;
        }

        void Click(Transform tr)
        {
            close();
            if (callback != null)
            {
                callback();
            }
        }

        public void close()
        {
            Destroy(gameObject);
        }
    }
}
