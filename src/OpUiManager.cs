/*
 * Shows a character info card. Start stores this component in the static instance, finds five Text
 * fields under avatarInfo and clears them. showAvatar fills the fixed texts and current HGD for
 * the chosen type, then moves the card into view. back and inScene snap the card between local Y
 * 431 and 209. GetState and SetState store avatarState values as PlayerPrefs integers under
 * avatarState plus the type.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class OpUiManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so code that reads it earlier sees null.
    /// </summary>
    public static OpUiManager instance;
    Transform avatarInfoRoot;

    Text avatarName;
    Text avatarAge;
    Text avatarCharacter;
    Text avatarHobby;
    Text avatarHGD;

    /// <summary>
    /// Records the last type passed to showAvatar; NoeelingTalk branches on it.
    /// </summary>
    public int showAvatarIndex;
    // Use this for initialization
    void Start()
    {
        instance = this;
        avatarInfoRoot  = transform.Find("avatarInfo");
        avatarName      = avatarInfoRoot.Find("name").GetComponent<Text>();
        avatarAge       = avatarInfoRoot.Find("Age").GetComponent<Text>();
        avatarCharacter = avatarInfoRoot.Find("character").GetComponent<Text>();
        avatarHobby     = avatarInfoRoot.Find("hobby").GetComponent<Text>();
        avatarHGD       = avatarInfoRoot.Find("Popularity").GetComponent<Text>();

        avatarName.text = string.Empty;
        avatarAge.text = string.Empty;
        avatarCharacter.text = string.Empty;
        avatarHobby.text = string.Empty;
        avatarHGD.text = string.Empty;
    }

    void initDict()
    {
        
    }

    void back()
    {
        // A duration of 0 places the card at once instead of animating it.
        avatarInfoRoot.DOLocalMoveY(431,0);
    }

    void inScene()
    {
        avatarInfoRoot.DOLocalMoveY(209, 0);
        transform.gameObject.SetActive(true);
    }
    /// <summary>
    /// Only types 1 and 2 fill the card; other values still show it with the previous texts.
    /// Affection is the character's saved value (GameManager.GetHGD).
    /// </summary>
    public void showAvatar(int avatarType)
    {
        showAvatarIndex = avatarType;
        if (avatarType == 1)
        {
            avatarName.text = "名字：萝莉";
            avatarAge.text = "年龄：12";
            avatarCharacter.text = "性格：可爱";
            avatarHobby.text = "爱好：吃屎";
            // Read once per call, so the card keeps this number until showAvatar runs again.
            avatarHGD.text = "好感度：" + GameManager.GetHGD(avatarType);
        }
        else if (avatarType == 2)
        {
            avatarName.text = "名字：女神经";
            avatarAge.text = "年龄：20";
            avatarCharacter.text = "性格：高冷";
            avatarHobby.text = "爱好：打人";
            avatarHGD.text = "好感度：" + GameManager.GetHGD(avatarType);
        }

        inScene();
    }

    void show()
    {

    }


    avatarState GetState(int ty)
    {
        // Stored values 0 to 2 map to the first three states. Love has no stored code, and any
        // other value falls back to Noeeling.
        int num =  PlayerPrefs.GetInt("avatarState" + ty, 0);
        switch (num)
        {
            case 0:
                return avatarState.Noeeling;
            case 1:
                return avatarState.BeginToInterested;
            case 2:
                return avatarState.HaveFeelingLove;
        }

        return avatarState.Noeeling;
    }

    void SetState(int ty, avatarState ast)
    {
        // Love writes nothing, so the previously stored value stays.
        switch (ast)
        {
            case avatarState.Noeeling:
                PlayerPrefs.SetInt("avatarState" + ty, 0);
                break;
            case avatarState.BeginToInterested:
                PlayerPrefs.SetInt("avatarState" + ty, 1);
                break;
            case avatarState.HaveFeelingLove:
                PlayerPrefs.SetInt("avatarState" + ty, 2);
                break;
        }
    }

    /// <summary>
    /// Only Noeeling produces output; the other cases do nothing.
    /// </summary>
    void talk(avatarState ast)
    {
        switch (ast)
        {
            case avatarState.Noeeling:
                NoeelingTalk();
                break;
            case avatarState.BeginToInterested:
                
                break;
            case avatarState.HaveFeelingLove:

                break;
          
        }  
    }
    void NoeelingTalk()
    {
        if (showAvatarIndex == 1)
        {
            print("我是萝莉兽");
        }
        else if (showAvatarIndex == 2)
        {
            print("我是女神经");
        }
    }

}
