/*
 * Persists a Splitter's position in a current-user registry value named after the splitter. The
 * first Layout event restores it, keeping the current position if nothing is stored or the value
 * is not an int. It then hooks the owning form's Closing event to save the position.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Forms;

class SplitterSettings {
  Splitter splitter;
  string keyName;
  
  public SplitterSettings(string KeyName, Splitter Splitter) {
    splitter = Splitter;
    keyName = KeyName;
    splitter.Layout += new LayoutEventHandler(RestoreSettings);
  }
  
  public void RestoreSettings(System.Object sender, LayoutEventArgs e) {
    Form f;
    RegistryKey key = null;
    
    // Removing the handler makes the restore run once.
    splitter.Layout -= new LayoutEventHandler(RestoreSettings);
    key = Registry.CurrentUser.CreateSubKey(keyName);
    try {
      splitter.SplitPosition = (int) key.GetValue(splitter.Name, splitter.SplitPosition);
    }
    catch (InvalidCastException) {}
    key.Close();
    f = splitter.FindForm();
    f.Closing += new CancelEventHandler(OnFormClosing);
  }
  
  public void OnFormClosing(object sender, CancelEventArgs e) {
    RegistryKey key = null;
    
    key = Registry.CurrentUser.CreateSubKey(keyName);
    key.SetValue(splitter.Name, splitter.SplitPosition);
    key.Close();
  }
}
