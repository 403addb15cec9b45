/*
 * Posts a random viewer chat line through ChatManager while the stream is running and has at least
 * one live viewer. About one line in ten is taken from toxicMessages and flagged true.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommentManager : MonoBehaviour
{
    public List<string> donateMessagesEnglish;
    public List<string> donateMessagesChinese;
    public List<string> donateMessagesFrench;
    public List<string> donateMessagesGerman;
    public List<string> donateMessagesSpanish;
    public List<string> donateMessagesPortuguese;
    public List<string> donateMessagesJapanese;
    public List<string> donateMessagesPolish;
    public List<string> donateMessagesRussian;
    public List<string> donateMessagesTurkish;

    public List<string> chatMessages;
    public List<string> toxicMessages;
    public float chatDelay = 2;
    float chatTimer;

    // Viewers write in the stream chat; slow mode spaces their messages.
    void Update()
    {
        if (StreamManager.Instance.ops.streamisStart && StreamManager.Instance.liveViewerCount >= 1)
        {
            chatTimer += Time.deltaTime;
            // Both limits must pass, so the gap is the larger one: with chatDelay 2 and slow 5, a
            // line comes every 5 seconds.
            if (chatTimer >= chatDelay && chatTimer >= ChatManager.Instance.slow)
            {
                chatTimer = 0;
                if (Random.value > 0.9f)
                {
                    // Random.Range with ints excludes the upper bound, so the index stays inside
                    // the list. The list needs at least one entry.
                    ChatManager.Instance.GenerateChatMessage("random", toxicMessages[Random.Range(0, toxicMessages.Count)], true);
                }
                else
                {
                    ChatManager.Instance.GenerateChatMessage("random", chatMessages[Random.Range(0, chatMessages.Count)]);
                }
            }
        }
    }
}
