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
}
