/*
 * Checks the quest log through Runner scripts: the J key opens and closes it, each quest is
 * completed only once, and a finished page gives way to the next one. Completed quests and the
 * current page are written to prefs and read back at start.
 */
namespace Game.Tests;

// The quest log: J opens and closes it; completed quests are ticked once and finished pages give way to the next.
public class QuestTests
{
    [Fact]
    public void QuestsAreTickedOnceAndFinishedPagesOpenTheNext()
    {
        using var r = new Runner();
        // Page 0 holds quests 7 and 3, and page 1 holds quest 5. Completing 7 twice plays the
        // sound once. Page 0 stays open until 3 is done, and the all-completed panel shows only
        // after 5. A completed quest is stored as 50 and the page number as 2.
        var o = r.Lines(@"add AudioManager
add QuestManager
fill QuestManager.allQuests 3 Quest
set QuestManager.allQuests[0].questNumber 7
set QuestManager.allQuests[1].questNumber 3
set QuestManager.allQuests[2].questNumber 5
fill QuestPanels.questPanels 2 QuestLine
fill questPanels0.QuestLine.myQuests 2
set questPanels0.QuestLine.myQuests[0] allQuests0
set questPanels0.QuestLine.myQuests[1] allQuests1
fill questPanels1.QuestLine.myQuests 1
set questPanels1.QuestLine.myQuests[0] allQuests2
call QuestPanels.allQuestCompletedPanel.SetActive(false)
frames 1
key J
frames 1
print QuestManager.questPanel.parameters
key J
frames 1
print QuestManager.questPanel.parameters
call QuestManager.CompleteQuest(7)
call QuestManager.CompleteQuest(7)
print AudioManager.mySource.played
print questPanels0.activeSelf
call QuestManager.CompleteQuest(3)
print questPanels0.activeSelf
print questPanels1.activeSelf
print QuestPanels.allQuestCompletedPanel.activeSelf
call QuestManager.CompleteQuest(5)
print QuestPanels.allQuestCompletedPanel.activeSelf
print SteamUserStats.achievements.Count
call PlayerPrefs.GetInt(slsquest7)
call PlayerPrefs.GetInt(questpanelnumber)
");
        Assert.Equal(new[] { "{open: True}", "{open: False}", "[AudioManager.questCompleted]", "True", "False", "True", "False", "True", "1", "50", "2" }, o);
    }

    [Fact]
    public void CompletedQuestsAndThePageAreRestoredAtStart()
    {
        using var r = new Runner();
        // A stored 50 for quest 4 marks it completed at start, and a stored page 1 opens the
        // second page instead of the first.
        var o = r.Lines(@"call PlayerPrefs.SetInt(slsquest4, 50)
call PlayerPrefs.SetInt(questpanelnumber, 1)
add QuestManager
fill QuestManager.allQuests 1 Quest
set QuestManager.allQuests[0].questNumber 4
fill QuestPanels.questPanels 2
frames 1
print QuestManager.allQuests[0].isquestCompleted
print questPanels0.activeSelf
print questPanels1.activeSelf
");
        Assert.Equal(new[] { "True", "False", "True" }, o);
    }
}
