/*
 * Builds a MainForm from the titles.txt file beside the test assembly, under a test registry key.
 * It checks the group rows and then the titles of one selected group, and finally deletes the key.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

public class MainFormTests {
  const string Key = @"Software\TimeSpriteTests";

  static string Row(ListViewItem item) {
    return item.Text + " " + item.SubItems[1].Text;
  }

  [Fact]
  public void TitlesFileGivesGroupsMostTimeFirstAndAGroupListsItsTitles() {
    MainForm form = new MainForm(Key, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "titles.txt"));
    ListView groups = (ListView) form.Controls["groupList"];
    ListView titles = (ListView) form.Controls["titleList"];

    try {
      form.Show();
      Assert.Equal(4, groups.Items.Count);
      Assert.Equal("Untitled - Notepad 5", Row(groups.Items[0]));
      // Only the times of the two middle rows are compared, and both are 4.
      Assert.Equal("4 4", groups.Items[1].SubItems[1].Text + " " + groups.Items[2].SubItems[1].Text);
      Assert.Equal("BBC 3", Row(groups.Items[3]));
      // Selecting raises SelectedIndexChanged, which fills titleList with that group's titles and
      // their observation counts.
      groups.Items[3].Selected = true;
      Assert.Equal(2, titles.Items.Count);
      Assert.Equal("BBC - News - Browser 2", Row(titles.Items[0]));
      Assert.Equal("BBC - Sport - Browser 1", Row(titles.Items[1]));
    }
    finally {
      form.Dispose();
      // With false, a missing key throws nothing.
      Registry.CurrentUser.DeleteSubKeyTree(Key, false);
    }
  }
}
