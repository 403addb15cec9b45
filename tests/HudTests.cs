/*
 * Drives the warning toast, the key-hint panels and several editor helpers through Runner scripts.
 * Each test compares what its script prints, in order, with the expected list. Each test builds
 * its own Runner and disposes of it at the end.
 */
namespace Game.Tests;

// Warning toast and key hints, and the editor helpers run as their inspector buttons would.
public class HudTests
{
    [Fact]
    public void AWarningShowsForItsDelayAndASecondOneIsIgnored()
    {
        using var r = new Runner();
        // The second ShowWarning arrives while the first is still shown, so destTxt keeps the
        // first text. The 1.5 second delay keeps the animator on at 1.4 seconds and off by 1.5
        // seconds, after which a new warning is accepted.
        var o = r.Lines(@"add AudioManager
add WarningTipManager
call WarningTipManager.ShowWarning(Insufficient funds, 1.5)
call WarningTipManager.ShowWarning(Second)
print WarningTipManager.destTxt.text
print AudioManager.mySource.played
wait 1.4
print WarningTipManager.tipAnim.parameters
wait 0.1
print WarningTipManager.tipAnim.parameters
call WarningTipManager.ShowWarning(Second)
print WarningTipManager.destTxt.text
");
        Assert.Equal(new[] { "Insufficient funds", "[WarningTipManager.warningClips[0]]", "{on: True}", "{on: False}", "Second" }, o);
    }

    [Fact]
    public void KeyHintsShowAndClose()
    {
        using var r = new Runner();
        // CloseShowTip2 turns off only the second hint and leaves the third on. CloseTip then
        // turns off both the first and the third.
        var o = r.Lines(@"add TipManager
call TipManager.ShowTip(E, Take)
call TipManager.ShowTip2(F, Drop)
call TipManager.ShowTip3(R, Rotate)
print TipManager.keyTxt.text
print TipManager.dest3Txt.text
call TipManager.CloseShowTip2()
print TipManager.tipAnim2.parameters
print TipManager.tipAnim3.parameters
call TipManager.CloseTip()
print TipManager.tipAnim.parameters
print TipManager.tipAnim3.parameters
");
        Assert.Equal(new[] { "E", "Rotate", "{on: False}", "{on: True}", "{on: False}", "{on: False}" }, o);
    }

    [Fact]
    public void EditorHelpersDoTheirWork()
    {
        using var r = new Runner();
        // After two Set calls, the DEFAULT text has a LanguageTextMeshPro whose German entry is
        // STANDARD, while the Other text gains no component. Calling SetName twice still yields
        // SavedObjects1 and SavedObjects2.
        var o = r.Lines(@"add SceneTitleEditor
fill SceneTitleEditor.alltexts 2 TextMeshProUGUI
set SceneTitleEditor.alltexts[0].text DEFAULT
set SceneTitleEditor.alltexts[1].text Other
call SceneTitleEditor.Set()
call SceneTitleEditor.Set()
print alltexts0.LanguageTextMeshPro.german
print alltexts1.components
add TextMeshChineseEditor
fill TextMeshChineseEditor.alltexts 1 LanguageTextMeshPro
set TextMeshChineseEditor.alltexts[0].english Settings
call TextMeshChineseEditor.A()
print TextMeshChineseEditor.alltexts[0].japanese
add StringChangeToLower
set StringChangeToLower.txt.text HELLO World
call StringChangeToLower.Generate()
print StringChangeToLower.txt.text
add AudioSource Speaker
add AudioSourceSetter
call AudioSourceSetter.SetAudioSource()
print AudioSourceSetter.allAudioSources
add NameChanger
fill NameChanger.allNames 2
call NameChanger.SetName()
call NameChanger.SetName()
print NameChanger.allNames
");
        Assert.Equal(new[] { "STANDARD", "[alltexts1 (RectTransform), alltexts1 (TextMeshProUGUI)]", "Settings", "hello world",
            "[Speaker (AudioSource)]", "[SavedObjects1 (RectTransform), SavedObjects2 (RectTransform)]" }, o);
    }
}
