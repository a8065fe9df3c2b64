using UnityEngine;
using UnityEngine.UI;

namespace GalbetixGUI
{
    /// <summary> Tip panel (Prefabs/public/tipPanel): one text of otherInfo; a click closes it. </summary>
    public class showTipPanel : MonoBehaviour
    {
        private Text info;

        // Set up in Awake: showTalk is called right after the panel is made.
        void Awake()
        {
            info = transform.Find("Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(transform, Click, "onClick");
        }

        public void showTalk(int id)
        {
            info.text = otherInfo.getInfo(id);
        }

        void Click(Transform tr)
        {
            Destroy(gameObject);
        }
    }
}
