using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Saves and restores a form's position, size and state under a key in HKEY_CURRENT_USER, with
/// values named after the form.
/// </summary>
class FormSettings {
  Form form;
  string keyName;
  Rectangle formbounds;

  public FormSettings(string KeyName, Form Form) {
    form = Form;
    keyName = KeyName;
    // Starting bounds serve as the default size when nothing is stored yet.
    formbounds = form.DesktopBounds;
    form.Load += new EventHandler(RestoreSettings);
    form.Resize += new EventHandler(OnFormMoveResize);
    form.Move += new EventHandler(OnFormMoveResize);
    form.Closing += new CancelEventHandler(OnFormClosing);
  }
  
  public void RestoreSettings(System.Object sender, System.EventArgs e) {
    RegistryKey key = null;
    object objvalue = null;
    
    // CreateSubKey opens the key or creates it on first run.
    key = Registry.CurrentUser.CreateSubKey(keyName);
    form.SuspendLayout();
    try {
      int x = 66;
      int fx;
      
      fx = (int) key.GetValue(form.Name + "X", x);
      int y = 66;
      int fy;
      
      fy = (int) key.GetValue(form.Name + "Y", y);
      int fh = formbounds.Height;
      int fw2;
      
      // The value stored as "H" is the height even though the local is named fw2; "W" below is the
      // width.
      fw2 = (int) key.GetValue(form.Name + "H", fh);
      int fw = formbounds.Width;
      int fh2;
      fh2 = (int) key.GetValue(form.Name + "W", fw);
      Rectangle rt2;
      rt2 = new Rectangle(fx, fy, fh2, fw2);
      formbounds = rt2;
      Rectangle wa;
      wa = SystemInformation.WorkingArea;
      Rectangle rt;
      rt = wa;
      Size ms;
      ms = form.MinimumSize;
      Size ms3;
      ms3 = ms;
      // Clamps the stored bounds: at least the minimum size, at most the working area, and moved
      // back so the right and bottom edges stay inside it. For example, X 1500 with width 600 on a
      // 1920-wide area gives X 1320.
      formbounds.Width = Math.Max(formbounds.Width, ms3.Width);
      Size ms2;
      ms2 = form.MinimumSize;
      Size ms4;
      ms4 = ms2;
      formbounds.Height = Math.Max(formbounds.Height, ms4.Height);
      formbounds.X = Math.Max(formbounds.X, 0);
      Size sz;
      sz = SystemInformation.BorderSize;
      Size sz2;
      sz2 = sz;
      // Allows the top to sit slightly above zero, by the tool caption height less the border
      // height.
      formbounds.Y = Math.Max(formbounds.Y, 0 - SystemInformation.ToolWindowCaptionHeight + sz2.Height);
      formbounds.Width = Math.Min(formbounds.Width, rt.Width);
      formbounds.Height = Math.Min(formbounds.Height, rt.Height);
      formbounds.X = formbounds.X - Math.Max(formbounds.Right - rt.Right, 0);
      formbounds.Y = formbounds.Y - Math.Max(formbounds.Bottom - rt.Bottom, 0);
      form.DesktopBounds = formbounds;
    }
    catch (InvalidCastException) {}
    
    objvalue = key.GetValue(form.Name + "Window", "Normal");
    key.Close();
    if (objvalue != null && objvalue.ToString().Equals("Maximized")) {
      form.WindowState = FormWindowState.Maximized;
    }
    else {
      form.WindowState = FormWindowState.Normal;
    }
    form.ResumeLayout();
  }
  
  public void OnFormClosing(System.Object sender, System.ComponentModel.CancelEventArgs e) {
    RegistryKey key = null;
    string state = null;
    
    key = Registry.CurrentUser.CreateSubKey(keyName);
    if (form.WindowState == FormWindowState.Maximized) {
      state = "Maximized";
    }
    else {
      state = "Normal";
    }
    // Bounds are saved from the last normal-state bounds, so a maximized form keeps its restored
    // size.
    key.SetValue(form.Name + "Window", state);
    
    int oval;
    
    oval = formbounds.X;
    key.SetValue(form.Name + "X", oval);
    int slpos;
    
    slpos = formbounds.Y;
    key.SetValue(form.Name + "Y", slpos);
    int num;
    
    num = formbounds.Height;
    key.SetValue(form.Name + "H", num);
    int num2;
    
    num2 = formbounds.Width;
    key.SetValue(form.Name + "W", num2);
    key.Close();
  }
  
  public void OnFormMoveResize(System.Object sender, System.EventArgs e) {
    // Only normal, visible states are recorded, so maximizing or minimizing does not overwrite the
    // saved bounds.
    if (form.WindowState == FormWindowState.Normal && form.Visible) {
      Rectangle dtb;
      
      dtb = form.DesktopBounds;
      formbounds = dtb;
    }
  }
}
