/*
 * Keeps a static flag of whether the home screen is active and a static handle to it, and
 * refreshes its gold label when upDataGold is called.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalbetixGUI
{
    /// <summary> The home screen; its child "gold" shows the gold count. </summary>
    public class homePanel : MonoBehaviour
    {
        /// <summary>
        /// True from OnEnable until OnDisable, so it follows whether the panel is shown.
        /// </summary>
        public static bool isOpen;
        public static homePanel instance;

        void Awake()
        {
            instance = this;
        }

        void OnEnable()
        {
            isOpen = true;
        }

        void OnDisable()
        {
            isOpen = false;
        }

        public void upDataGold()
        {
            // The child is looked up on each call; a count of 12 shows as "X12".
            transform.Find("gold").GetComponent<Text>().text = "X" + GameManager.GetInstance().getGoldCount();
        }
    }
}
