/*
 * Tests TitleGroup on titles made of " - " parts: Classify at one and two levels, Split's tie and
 * own-common rules, and Add. Describe renders each group as Common:member count:TotalTime.
 */
using System.Collections;
using Xunit;

public class TitleGroupTests {
  static TitleGroup Example() {
    return new TitleGroup(new title[] {
      new title("Inbox - Mail", 3), new title("Calendar - Mail", 1), new title("BBC - News - Browser", 2),
      new title("BBC - Sport - Browser", 1), new title("Search - Browser", 4), new title("Untitled - Notepad", 5)});
  }

  static string Describe(ArrayList groups) {
    string s = "";
    foreach (TitleGroup g in groups) {
      s += g.Common + ":" + g.Members.Count + ":" + g.TotalTime + "|";
    }
    return s;
  }

  [Fact]
  public void Classify1GroupsByTheMostSharedPart() {
    // Browser is in three titles and Mail in two, and TotalTime sums Obs, so Browser is 2+1+4=7.
    // The Notepad title shares no part and keeps its whole text as Common.
    Assert.Equal("Browser:3:7|Mail:2:4|Untitled - Notepad:1:5|", Describe(Example().Classify(1)));
  }

  [Fact]
  public void Classify2SplitsEachGroupOnceMore() {
    // The second level splits Browser on BBC, which is in two titles with 2+1=3, leaving Search
    // alone with 4.
    Assert.Equal("BBC:2:3|Browser:1:4|Mail:2:4|Untitled - Notepad:1:5|", Describe(Example().Classify(2)));
  }

  [Fact]
  public void SplitTakesThePartMetFirstOnATieAndNeverTheGroupsOwnCommon() {
    TitleGroup group = new TitleGroup(new title[] {new title("A - X", 1), new title("B - Y", 1), new title("X - Y", 1)});

    // X and Y each appear twice, and X is met first, so A - X and X - Y move out.
    Assert.Equal("X:2:2|B - Y:1:1|", Describe(new ArrayList(new object[] {group.Split(), group})));

    group = new TitleGroup(new title[] {new title("Inbox - Mail", 1), new title("Calendar - Mail", 1)}, "Mail");
    // Mail is in both titles but is the group's own common text, so nothing moves.
    Assert.Null(group.Split());
    Assert.Equal(2, group.Members.Count);
  }

  [Fact]
  public void AddingAGroupLeavesTheOtherItsMembers() {
    TitleGroup other = Example();
    TitleGroup group = new TitleGroup();

    group.Add(other);
    Assert.Equal(6, group.Members.Count);
    Assert.Equal(6, other.Members.Count);
  }
}
