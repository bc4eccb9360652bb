/*
 * Persists a ListView's column widths in a current-user registry key. The first Layout event reads
 * each width back, no narrower than 20 pixels, and then hooks the owning form's Closing event,
 * which writes every column's width back under the same value names.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Forms;

class ListviewSettings {
  ListView listview;
  string keyName;
  
  public ListviewSettings(string KeyName, ListView Listview) {
    listview = Listview;
    keyName = KeyName;
    listview.Layout += new LayoutEventHandler(RestoreSettings);
  }
  
  public void RestoreSettings(System.Object sender, LayoutEventArgs e) {
    int i;
    int width;
    Form f = null;
    RegistryKey key = null;
    
    // Removing the handler here means the widths are restored once, not on every later layout.
    listview.Layout -= new LayoutEventHandler(RestoreSettings);
    key = Registry.CurrentUser.CreateSubKey(keyName);
    
    try {
      for (i = 0; i < listview.Columns.Count; i++) {
        // Value names are the list's Name, "C" and the column index, for example "listC0". A
        // stored value that is not an int ends the loop at that column and leaves later columns
        // unchanged.
        width = (int) key.GetValue(listview.Name + "C" + i.ToString(), listview.Columns[i].Width);
        width = Math.Max(20, width);
        listview.Columns[i].Width = width;
      }
    }
    catch (InvalidCastException) {}
    key.Close();
    
    f = listview.FindForm();
    f.Closing += new CancelEventHandler(OnFormClosing);
  }
  
  public void OnFormClosing(object sender, CancelEventArgs e) {
    int i;
    RegistryKey key = null;
    
    key = Registry.CurrentUser.CreateSubKey(keyName);
    for (i = 0; i < listview.Columns.Count; i++) {
      key.SetValue(listview.Name + "C" + i.ToString(), listview.Columns[i].Width);
    }
    key.Close();
  }
}
