/*
 * Replays the example session from the README on a freshly booted game. It checks that the session
 * finishes level one with three stars, a reward of at least 10 and level two unlocked.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class SessionTests : World
{
    [Fact]
    public void TheReadmeSessionCompletesLevelOne()
    {
        string folder = System.AppContext.BaseDirectory;
        // Walks up from the test binary folder until README.md is found. The commands are the
        // four-space indented lines between two marker phrases, and the last one must be show.
        while (!File.Exists(Path.Combine(folder, "README.md")))
        {
            folder = Path.GetDirectoryName(folder);
        }
        string readme = File.ReadAllText(Path.Combine(folder, "README.md"));
        int start = readme.IndexOf("A short session");
        string session = readme.Substring(start, readme.IndexOf("`show` then prints") - start);
        string[] lines = Regex.Matches(session, @"^    (.+)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value.Trim()).ToArray();
        Assert.Equal("show", lines.Last());
        Do(lines.Take(lines.Length - 1).ToArray());
        string screen = Game.Execute("show");
        Assert.Contains("canvas LevelCompleted: CompletedStars[star3]", screen);
        Assert.Matches(@"CompletedReward: [1-9]\d", screen);
        Assert.Contains(" unlockLevel=2 ", screen);
    }
}
