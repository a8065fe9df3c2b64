using UnityEngine;

namespace GalbetixGUI
{
    public class PanelManager
    {
        private static PanelManager instance;

        public static PanelManager GetInstance()
        {
            if (instance == null)
            {
                instance = new PanelManager();
            }
            return instance;
        }

        /// <summary> Loads the prefab at Resources path and puts a copy of it under parent. </summary>
        public Object LoadOther(string path, Transform parent)
        {
            GameObject go = Object.Instantiate(Resources.Load(path) as GameObject);
            go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary> The level's panel of that name under Canvas_scene/PanelRoot, inactive ones too. </summary>
        public Transform GetPanel(string name)
        {
            return GameObject.Find("Canvas_scene/PanelRoot").transform.Find(name);
        }

        public void closeWaiting()
        {
            GameManager.GetInstance().closeWaiting_();
        }
    }
}
