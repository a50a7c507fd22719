using QuaroRix.BelraZo;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    /// <summary>
    /// The "Fragen" sheet of a document the copilot can explain: the copilot offers to explain it,
    /// and the choice opens the explanation chat of that file.
    /// </summary>
    public class AskKi : ViewContainer
    {
        /// <summary>The document that was tapped.</summary>
        public FileData FileData { get; set; }

        public AskKi()
        {
            Enum.TryParse(SqlDatabase.getSetting<string>(0, userSetting.SettingType.CopilotLanguage, "de"), true, out CopilotOutputLanguage language);
            TextLabel question = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldung);
            question.Text = string.Format(Tools.CopilotFirstExplanationQuestion(language), Tools.Gem2GoCopilotText);

            BottomInfoSheetButton explain = new BottomInfoSheetButton(AppResourceTexts.lblErklaeren, FontAwesome.FAChevronRight, nameof(ThemeColor.Instance.ColorWhite));
            explain.Tapped += (s, e) => {
                // Empty event args close this sheet; then the chat opens.
                OnSwitchContent(this, new LoadBottomInfoSheetEventArgsContent());
                OnSwitchContent(this, new LoadContentEventArgs() {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.copilotExplanation,
                    SourceItemData = new dateiItem { onr = FileData.ExplainFileId, bez = FileData.FileBez, datei = FileData.FileUrl, senderItem = FileData.SenderItem ?? FileData.Item, senderTargetFunktion = FileData.TargetFunktion }
                });
            };

            Content = new StackLayout { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot), Children = { question, explain } };
        }
    }
}
