using UnityEngine;
using UnityEngine.UI;

namespace GalbetixGUI
{
    /// <summary> Message box (Prefabs/public/messageBox): a title and a message; a click closes it. </summary>
    public class messageShow : MonoBehaviour
    {
        private Text title;
        private Text message;

        void Awake()
        {
            title = transform.Find("title").GetComponent<Text>();
            message = transform.Find("message").GetComponent<Text>();
            NewEventInterface.AddOnEvent(transform, Click, "onClick");
        }

        public void showMessage(string tatil, string msg)
        {
            title.text = tatil;
            message.text = msg;
        }

        void Click(Transform tr)
        {
            Destroy(gameObject);
        }
    }
}
