using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The main window: the groups of the recorded window titles on the left, the titles of the
/// selected group on the right. Its layout is kept under one registry key.
/// </summary>
class MainForm : Form {
  ListView groupList;
  Splitter splitter;
  ListView titleList;
  
  [STAThread]
  static void Main(string[] args) {
    string fileName = null;
    
    if (args.Length > 0) {
      fileName = args[0];
    }
    Application.Run(new MainForm(@"Software\TimeSprite", fileName));
  }
  
  public MainForm(string KeyName, string FileName) {
    groupList = new ListView();
    splitter = new Splitter();
    titleList = new ListView();
    Name = "MainForm";
    Text = "TimeSprite";
    ClientSize = new System.Drawing.Size(600, 400);
    groupList.Name = "groupList";
    groupList.View = View.Details;
    groupList.FullRowSelect = true;
    groupList.MultiSelect = false;
    groupList.Dock = DockStyle.Left;
    groupList.Width = 250;
    groupList.Columns.Add("Group", 180, HorizontalAlignment.Left);
    groupList.Columns.Add("Time", 60, HorizontalAlignment.Right);
    groupList.SelectedIndexChanged += new EventHandler(OnGroupSelected);
    splitter.Name = "splitter";
    splitter.Dock = DockStyle.Left;
    titleList.Name = "titleList";
    titleList.View = View.Details;
    titleList.FullRowSelect = true;
    titleList.Dock = DockStyle.Fill;
    titleList.Columns.Add("Window title", 260, HorizontalAlignment.Left);
    titleList.Columns.Add("Time", 60, HorizontalAlignment.Right);
    // The settings are hooked before the controls are added, as the first layout restores them.
    new FormSettings(KeyName, this);
    new ListviewSettings(KeyName, groupList);
    new ListviewSettings(KeyName, titleList);
    new SplitterSettings(KeyName, splitter);
    Controls.AddRange(new Control[] {titleList, splitter, groupList});
    ShowGroups(LoadTitles(FileName));
  }
  
  /// <summary>
  /// Each line of the file is one observation of a window title; equal lines make one title, in
  /// order of first appearance. Without a file there are no titles.
  /// </summary>
  static ArrayList LoadTitles(string FileName) {
    ArrayList titles = new ArrayList();
    Hashtable byText = new Hashtable();
    StreamReader reader = null;
    string line;
    title t;
    
    if (FileName == null) {
      return titles;
    }
    reader = new StreamReader(FileName);
    try {
      line = reader.ReadLine();
      while (line != null) {
        t = (title) byText[line];
        if (t == null) {
          t = new title(line, 0);
          byText[line] = t;
          titles.Add(t);
        }
        t.Obs++;
        line = reader.ReadLine();
      }
    }
    finally {
      reader.Close();
    }
    return titles;
  }
  
  /// <summary>
  /// Lists the groups of Classify(2) over the titles, most time first.
  /// </summary>
  void ShowGroups(ArrayList titles) {
    ArrayList groups;
    object[] sorted;
    int[] times;
    int i;
    TitleGroup g;
    ListViewItem item;
    
    groups = new TitleGroup(titles).Classify(2);
    sorted = groups.ToArray();
    times = new int[sorted.Length];
    for (i = 0; i < sorted.Length; i++) {
      times[i] = ((TitleGroup) sorted[i]).TotalTime;
    }
    Array.Sort(times, sorted, new TimeSprite.reverser());
    for (i = 0; i < sorted.Length; i++) {
      g = (TitleGroup) sorted[i];
      item = new ListViewItem(new string[] {g.Common, g.TotalTime.ToString()});
      item.Tag = g;
      groupList.Items.Add(item);
    }
  }
  
  void OnGroupSelected(object sender, EventArgs e) {
    IEnumerator en;
    title t;
    
    titleList.Items.Clear();
    if (groupList.SelectedItems.Count == 0) {
      return;
    }
    en = ((TitleGroup) groupList.SelectedItems[0].Tag).Members.GetEnumerator();
    while (en.MoveNext()) {
      t = (title) en.Current;
      titleList.Items.Add(new ListViewItem(new string[] {t.WindowTitle, t.Obs.ToString()}));
    }
  }
}
