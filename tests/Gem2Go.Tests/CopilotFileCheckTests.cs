// Run from the start with the launcher: opening a file in a municipality with the copilot checks it on the server, shows the "Fragen" sheet, and its choice opens the file's explanation chat.
using System.Text.Json.Nodes;
using Xunit;

namespace Gem2Go.Tests;

public class CopilotFileCheckTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public CopilotFileCheckTests(AppHeadFixture app) { this.app = app; }

    [Fact]
    public void OpeningAFileTheCopilotCanExplainAsksAndExplainsThatFile()
    {
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Erkunden", "tap Rathaus", "tap Beschlüsse", "tap Beschluss Gehsteigsanierung",
            "tap Herunterladen", "tap Öffnen", "wait Fragen", "tap Erklären", "wait Weiter", "tap Weiter", "wait Kurz erklärt");

        // The server was asked whether it can explain b1.pdf; the chat then asked for the id it answered.
        var copilot = File.ReadAllLines(Path.Combine(app.StoreDir, "copilot.jsonl")).Select(l => JsonNode.Parse(l)).ToList();
        var check = copilot.Single(c => (string)c["path"] == "appio/api/copilot/explanation/check");
        Assert.Equal((app.Url + "files/99001/b1.pdf", "ok"), ((string)check["document"], (string)check["answer"]["message"]));
        var chat = copilot.Single(c => (string)c["path"] == "appio/api/copilot/explanation/" + (string)check["answer"]["fileId"]);
        Assert.Contains("Der Gemeinderat beschließt die Sanierung des Gehsteigs in der Talstraße.", (string)chat["answer"]);

        Assert.Contains("TextLabel: Erklären", AppHeadFixture.After(output, "wait Fragen"));
        Assert.Contains("Der Gemeinderat beschließt die Sanierung des Gehsteigs", AppHeadFixture.After(output, "wait Kurz erklärt"));
    }
}
