/*
 * Tests how FormSettings, ListviewSettings and SplitterSettings keep a form's place, window state,
 * column widths and split position under a test registry key. Dispose deletes that key after each
 * test. Forms are shown so that their settings restore on the first layout, and closed so that
 * they save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

public class SettingsTests : IDisposable {
  const string Key = @"Software\TimeSpriteTests";

  public void Dispose() {
    Registry.CurrentUser.DeleteSubKeyTree(Key, false);
  }

  static Form ShownMainForm() {
    Form form = new MainForm(Key, null);
    form.Show();
    return form;
  }

  [Fact]
  public void PlaceColumnWidthsAndSplitSavedOnCloseComeBackColumnsNoNarrowerThan20() {
    Form form = ShownMainForm();
    ListView titles = (ListView) form.Controls["titleList"];
    form.DesktopLocation = new Point(100, 120);
    titles.Columns[0].Width = 150;
    // This width is below the least width that is restored, so it should come back as 20.
    titles.Columns[1].Width = 5;
    ((Splitter) form.Controls["splitter"]).SplitPosition = 120;
    form.Close();

    // A new form on the same key reads back what the closed form saved.
    form = ShownMainForm();
    titles = (ListView) form.Controls["titleList"];
    Assert.Equal(new Point(100, 120), form.DesktopLocation);
    Assert.Equal(150, titles.Columns[0].Width);
    Assert.Equal(20, titles.Columns[1].Width);
    Assert.Equal(120, ((Splitter) form.Controls["splitter"]).SplitPosition);
    form.Close();
  }

  static Form ShownForm() {
    Form form = new Form();
    form.Name = "TestForm";
    form.StartPosition = FormStartPosition.Manual;
    form.MinimumSize = new Size(200, 150);
    // These bounds stay in place only when the stored values are not used.
    form.DesktopBounds = new Rectangle(10, 20, 300, 200);
    new FormSettings(Key, form);
    form.Show();
    return form;
  }

  [Fact]
  public void StoredBoundsAreBroughtInsideAndAWrongTypeLeavesTheDefaults() {
    RegistryKey key = Registry.CurrentUser.CreateSubKey(Key);
    Rectangle area = SystemInformation.WorkingArea;
    Form form;

    // X and Y lie far off screen and the height is below MinimumSize. Bringing them inside the
    // working area gives X = Right - 250, Y = Bottom - 150 and a height of 150.
    key.SetValue("TestFormX", 5000);
    key.SetValue("TestFormY", 5000);
    key.SetValue("TestFormW", 250);
    key.SetValue("TestFormH", 10);
    form = ShownForm();
    Assert.Equal(new Rectangle(area.Right - 250, area.Bottom - 150, 250, 150), form.DesktopBounds);
    form.Dispose();
    // Under Mono, the settings closing their own handle to the key end this one too.
    key = Registry.CurrentUser.CreateSubKey(Key);
    // With a string where a number is stored, all four bounds keep ShownForm's values.
    key.SetValue("TestFormX", "left");
    form = ShownForm();
    Assert.Equal(new Rectangle(10, 20, 300, 200), form.DesktopBounds);
    form.Dispose();
  }

  [Fact]
  public void MaximizedStateSavedOnCloseComesBack() {
    // Without a window manager X reports every shown window as normal, so these forms stay hidden
    // and their settings' handlers are called as the Closing and Load events would call them.
    Form form = new Form();
    FormSettings settings = new FormSettings(Key, form);

    form.WindowState = FormWindowState.Maximized;
    // Saving while maximized stores the state.
    settings.OnFormClosing(form, new CancelEventArgs());
    form = new Form();
    settings = new FormSettings(Key, form);
    // A fresh form on the same key restores Maximized.
    settings.RestoreSettings(form, EventArgs.Empty);
    Assert.Equal(FormWindowState.Maximized, form.WindowState);
  }
}
