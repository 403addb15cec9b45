/*
 * Drives the in-game stream chat. It spawns message prefabs under chatStartPos, keeps them in
 * allChats capped at 70, handles typed moderator commands, and toggles the chat panel with T while
 * a stream runs. Every message goes through GenerateChatMessage. For toxic messages it raises
 * StreamManager's toxic count and, when moderator workers are hired, may ban the message at random
 * based on viewer count, worker count and WorkersPage's ban level. Instance is assigned in Awake,
 * so other scripts can reach it only after this object has awoken.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChatManager : MonoBehaviour
{
    /// <summary>
    /// Static handle assigned in Awake; if several ChatManagers exist, the last one to awake is the
    /// one stored.
    /// </summary>
    public static ChatManager Instance;

    // CHAT PANEL
    public Animator chatAnim;
    /// <summary>
    /// Only one of the open and close buttons is active at a time; OpenChatPanel and CloseChatPanel
    /// swap them.
    /// </summary>
    public GameObject openButtonObj;
    public GameObject closeButtonObj;

    public string[] colors;
    public string closeColors;

    /// <summary>
    /// Starts true, so the first T press during a stream closes the panel. OpenChatPanel and
    /// CloseChatPanel keep it in step with the animator.
    /// </summary>
    private bool chatPanelOpened = true;

    /// <summary>
    /// Live message components in creation order, oldest at index 0. GenerateChatMessage trims it
    /// to 70 and ClearChat empties it, and both destroy the GameObjects as well.
    /// </summary>
    public List<Chat> allChats;
    public Transform chatStartPos;

    public GameObject chatObj;

    public StreamChatController streamChatController;

    /// <summary>
    /// Pool used when a message is sent with the nickname "random". It needs at least one entry by
    /// then, or the index lookup in GenerateChatMessage fails.
    /// </summary>
    public string[] allNicknames;

    public GameObject banInfo;


    public InputField inputField;
    public Animator animateObjInputField;
    public Animator animateInputInfoPanel;

    /// <summary>
    /// Copy of inputField.isFocused, refreshed each frame in Update and used to drive the two input
    /// animators.
    /// </summary>
    public bool focused;

    /// <summary>
    /// Slow-mode length in seconds, set to 10, 30 or 60 by the slow commands and reset to 0 by
    /// noslow.
    /// </summary>
    public int slow;
    /// <summary>
    /// Flipped by the submod command each time it is entered.
    /// </summary>
    public bool submod;

    public Sprite selectedSubIcon;
    public Sprite modIcon;
    public Sprite streamerIcon;
    public Sprite empty;

    public Image selectedSubIconImage;

    /// <summary>
    /// Indexed by the saved "selectedmysubicon" preference, so any stored index must stay within
    /// this array's length.
    /// </summary>
    public Sprite[] subIcons;


    /// <summary>
    /// Read for streamisStart, which gates the T toggle, and for the live viewer count used in the
    /// ban tiers.
    /// </summary>
    public Ops ops;

    /// <summary>
    /// Checked separately from inputField: while this field has focus, the T toggle is skipped.
    /// </summary>
    public InputField chatInputField;

    /// <summary>
    /// Supplies workersAggrementCount and banInfoAggrementcount for the moderator ban rolls in
    /// GenerateChatMessage.
    /// </summary>
    public WorkersPage workersPage;
    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 when the key was never saved, so a first run shows the
        // first icon in subIcons.
        selectedSubIcon = subIcons[PlayerPrefs.GetInt("selectedmysubicon")];
    }

    /// <summary>
    /// Takes an index into subIcons and saves it so Start restores the same icon next session, then
    /// plays a click.
    /// </summary>
    public void SelectSubIcon(int _selectedNumber)
    {
        selectedSubIcon = subIcons[_selectedNumber];
        PlayerPrefs.SetInt("selectedmysubicon", _selectedNumber);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1f);
    }

    void Update()
    {
        // The preview image is reassigned every frame, so it always shows the current selection.
        selectedSubIconImage.sprite = selectedSubIcon;
        focused = inputField.isFocused;

        // T toggles only while a stream is running and the chat input is not focused, so typing
        // the letter into that field does not also open or close the panel.
        if (Input.GetKeyDown(KeyCode.T) && ops.streamisStart && !chatInputField.isFocused)
        {
            if (chatPanelOpened)
            {
                CloseChatPanel();
            }
            else
            {
                OpenChatPanel();
            }
        }


        // Enter is handled whether or not inputField has focus, and an empty field is ignored.
        // Commands are compared case-insensitively against the whole text, so "Slow10" works but
        // "slow 10" is posted as an ordinary message.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (!string.IsNullOrEmpty(inputField.text))
            {
                if (inputField.text.ToLower() == "clear")
                {
                    // Clearing comes before the notice, so the streambot message is the only one
                    // left afterward.
                    ClearChat();
                    GenerateChatMessage("streambot", "Chat was cleared by a moderator!");
                }
                else if (inputField.text.ToLower() == "submod")
                {
                    // A toggle: entering submod twice turns sub mode back off.
                    submod = !submod;
                    if (submod)
                    {
                        GenerateChatMessage("streambot", "Sub mode is active!");
                    }
                    else
                    {
                        GenerateChatMessage("streambot", "Sub mode is not active!");
                    }
               
                }
                else if (inputField.text.ToLower() == "slow10")
                {
                    slow = 10;
                    GenerateChatMessage("streambot", "This chat runs in slow mode for 10 seconds");
                }
                else if (inputField.text.ToLower() == "slow30")
                {
                    slow = 30;
                    GenerateChatMessage("streambot", "This chat runs in slow mode for 30 seconds");
                }
                else if (inputField.text.ToLower() == "slow60")
                {
                    slow = 60;
                    GenerateChatMessage("streambot", "This chat runs in slow mode for 60 seconds");
                }
                else if (inputField.text.ToLower() == "noslow")
                {
                    slow = 0;
                    GenerateChatMessage("streambot", "Slow mode is turned off");
                }
                else
                {
                    // Text that matches no command is posted under the player's saved
                    // "blendernickname".
                    GenerateChatMessage(PlayerPrefs.GetString("blendernickname"), inputField.text);
                }

                // Emptying the field after any branch means a repeated Enter press sees empty text
                // and does nothing.
                inputField.text = string.Empty;
            }
        }


        // Both animators follow focus every frame: open while the field is focused, closed
        // otherwise.
        if (focused)
        {
            animateObjInputField.SetBool("animate", true);
            animateInputInfoPanel.SetBool("open", true);
        }
        else
        {
            animateObjInputField.SetBool("animate", false);
            animateInputInfoPanel.SetBool("open", false);
        }

    }


    /// <summary>
    /// Spawns and registers one message. A toxic message is flagged and adds 3 to
    /// StreamManager.toxicCount before SetMessage is called. Only toxic messages go on to the
    /// moderator ban rolls at the end.
    /// </summary>
    public void GenerateChatMessage(string _nickname,string content,bool toxicComment = false)
    {
        // Instantiated as a child of chatStartPos so the new message lands in the chat layout.
        GameObject newChatObj = Instantiate(chatObj,chatStartPos);
        Chat newChat = newChatObj.GetComponent<Chat>();

        allChats.Add(newChat);
        // The literal nickname "random" is swapped for a random name from allNicknames; any other
        // value is used as given.
        if (_nickname == "random")
        {
            _nickname = allNicknames[Random.Range(0, allNicknames.Length)];
        }

        newChat.nickname = _nickname;
        newChat.content = content;
        if (toxicComment)
        {
            newChat.isToxic = true;
            StreamManager.Instance.toxicCount += 3;
        }
       

        newChat.SetMessage();

        // Keeps at most 70 messages. When the 71st is added, the oldest at index 0 is destroyed
        // and removed, and every later index shifts down by one.
        if (allChats.Count > 70)
        {
            Destroy(allChats[0].gameObject);
            allChats.RemoveAt(0);
        }


        // Scrolls to the newest message unless streamChatController.clicked is true.
        if (!streamChatController.clicked)
        {
            streamChatController.ForceVerticalNormalizedPositionZero();
        }

        // Bans need at least one worker and a toxic message. Viewer count picks a tier (under 100,
        // 500, 1500, 3000, 5000, or above), which needs 2, 4, 6, 10, 15 or 18 workers for full
        // coverage. With enough workers the ban roll always runs; with fewer, randomValue must
        // first exceed 0.45, about a 55% chance.
        if (workersPage.workersAggrementCount >= 1)
        {
            if (toxicComment)
            {
                // Drawn once for the under-staffed gate; each ban check below draws its own fresh
                // Random.value.
                var randomValue = Random.value;
                
                if (ops.streamStats.streamManager.liveViewerCount < 100)
                {
                    if (workersPage.workersAggrementCount >= 2)
                    {
                        // banInfoAggrementcount values 0 to 4 select thresholds 0.7, 0.6, 0.5, 0.3
                        // and 0.1, roughly a 30%, 40%, 50%, 70% or 90% ban chance. Any other value
                        // bans nothing. Only the check matching the current level can pass, so at
                        // most one ban call is made per message.
                        if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                        {
                            newChat.BanFromModerator();
                        }
                        
                        if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                        {
                            newChat.BanFromModerator();
                        }
                    }
                    else
                    {
                        // Example: 50 viewers, 1 worker, ban level 2. The 0.45 gate passes about
                        // 55% of the time and the 0.5 roll about half of those, so roughly 27.5%
                        // of toxic messages are banned.
                        if (randomValue > 0.45f)
                        {
                            if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                            {
                                newChat.BanFromModerator();
                            }
                        }
                    }
                }
                else if (ops.streamStats.streamManager.liveViewerCount < 500)
                {
                    // Covers 100 to 499 viewers, since exactly 100 fails the earlier strict test.
                    // Full coverage needs 4 workers; 1 to 3 workers fall to the gated roll below.
                    if (workersPage.workersAggrementCount >= 4)
                    {
                        if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                        {
                            newChat.BanFromModerator();
                        }


                    }
                    else
                    {
                        if (randomValue > 0.45f)
                        {
                            if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                            {
                                newChat.BanFromModerator();
                            }
                        }
                    }
                }
                else if (ops.streamStats.streamManager.liveViewerCount < 1500)
                {
                    // For 500 to 1499 viewers the bar for an ungated roll is 6 workers.
                    if (workersPage.workersAggrementCount >= 6)
                    {
                        if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                        {
                            newChat.BanFromModerator();
                        }
                    }
                    else
                    {
                        if (randomValue > 0.45f)
                        {
                            if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                            {
                                newChat.BanFromModerator();
                            }
                        }
                    }
                }
                else if (ops.streamStats.streamManager.liveViewerCount < 3000)
                {
                    // For 1500 to 2999 viewers the bar is 10 workers.
                    if (workersPage.workersAggrementCount >= 10)
                    {
                        if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                        {
                            newChat.BanFromModerator();
                        }
                    }
                    else
                    {
                        if (randomValue > 0.45f)
                        {
                            if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                            {
                                newChat.BanFromModerator();
                            }
                        }
                    }
                }
                else if (ops.streamStats.streamManager.liveViewerCount < 5000)
                {
                    // For 3000 to 4999 viewers the bar is 15 workers.
                    if (workersPage.workersAggrementCount >= 15)
                    {
                        if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                        {
                            newChat.BanFromModerator();
                        }
                    }
                    else
                    {
                        if (randomValue > 0.45f)
                        {
                            if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                            {
                                newChat.BanFromModerator();
                            }
                        }
                    }
                }
                else
                {
                    // 5000 viewers and up need 18 workers for the ungated roll; any smaller
                    // non-zero staff still gets the 0.45-gated roll.
                    if (workersPage.workersAggrementCount >= 18)
                    {
                        if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                        {
                            newChat.BanFromModerator();
                        }

                        if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                        {
                            newChat.BanFromModerator();
                        }
                    }
                    else
                    {
                        if (randomValue > 0.45f)
                        {
                            if (workersPage.banInfoAggrementcount == 0 && Random.value > 0.7f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 1 && Random.value > 0.6f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 2 && Random.value > 0.5f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 3 && Random.value > 0.3f)
                            {
                                newChat.BanFromModerator();
                            }

                            if (workersPage.banInfoAggrementcount == 4 && Random.value > 0.1f)
                            {
                                newChat.BanFromModerator();
                            }
                        }
                    }
                }
            }
        }
    }

    
    /// <summary>
    /// Also exposed as an inspector button through NaughtyAttributes. Destroys every message object
    /// and empties allChats; with an empty list it does nothing.
    /// </summary>
    [NaughtyAttributes.Button("Clear Chat")]
    public void ClearChat()
    {
        if (allChats.Count >= 1)
        {
            for (int i = 0; i < allChats.Count; i++)
            {
                Destroy(allChats[i].gameObject);
            }
            allChats.Clear();
        }
    }


    /// <summary>
    /// Sets the animator's open flag, swaps which toggle button is visible, plays a click, and
    /// records the state that the T key reads.
    /// </summary>
    public void OpenChatPanel()
    {
        chatAnim.SetBool("open", true);
        openButtonObj.SetActive(false);
        closeButtonObj.SetActive(true);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1f);
        chatPanelOpened = true;
    }

    /// <summary>
    /// Counterpart of OpenChatPanel; afterwards the next T press reopens the panel.
    /// </summary>
    public void CloseChatPanel()
    {
        chatAnim.SetBool("open", false);
        openButtonObj.SetActive(true);
        closeButtonObj.SetActive(false);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick, 1f);
        chatPanelOpened = false;
    }
}
