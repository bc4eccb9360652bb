/*
 * Saves and restores a form's position, size and maximized state in a current-user registry key.
 * The constructor captures the initial bounds and hooks Load, Move, Resize and Closing. Move and
 * Resize keep formbounds tracking the normal-state bounds. Load reads the stored values and fits
 * them onto the working area, and Closing writes the state and formbounds back.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;

class FormSettings {
  Form form;
  string keyName;
  /// <summary>
  /// Holds the last bounds seen while the form was visible in the normal state, so a form closed
  /// while maximized still saves its restored size.
  /// </summary>
  Rectangle formbounds;

  public FormSettings(string KeyName, Form Form) {
    form = Form;
    keyName = KeyName;
    formbounds = form.DesktopBounds;
    form.Load += new EventHandler(RestoreSettings);
    form.Resize += new EventHandler(OnFormMoveResize);
    form.Move += new EventHandler(OnFormMoveResize);
    form.Closing += new CancelEventHandler(OnFormClosing);
  }
  
  public void RestoreSettings(System.Object sender, System.EventArgs e) {
    RegistryKey key = null;
    object objvalue = null;
    
    key = Registry.CurrentUser.CreateSubKey(keyName);
    form.SuspendLayout();
    try {
      int fx;
      
      // A missing position defaults to 66,66, and a missing size keeps the initial bounds. A
      // non-int value skips the rest of the bounds restore through the catch below.
      fx = (int) key.GetValue(form.Name + "X", 66);
      int fy;
      
      fy = (int) key.GetValue(form.Name + "Y", 66);
      int fh;
      
      fh = (int) key.GetValue(form.Name + "H", formbounds.Height);
      int fw;
      fw = (int) key.GetValue(form.Name + "W", formbounds.Width);
      formbounds = new Rectangle(fx, fy, fw, fh);
      Rectangle wa;
      wa = SystemInformation.WorkingArea;
      formbounds.Width = Math.Max(formbounds.Width, form.MinimumSize.Width);
      formbounds.Height = Math.Max(formbounds.Height, form.MinimumSize.Height);
      formbounds.X = Math.Max(formbounds.X, 0);
      // The top may sit slightly above zero, by a tool window caption height less one border
      // height.
      formbounds.Y = Math.Max(formbounds.Y, 0 - SystemInformation.ToolWindowCaptionHeight + SystemInformation.BorderSize.Height);
      formbounds.Width = Math.Min(formbounds.Width, wa.Width);
      formbounds.Height = Math.Min(formbounds.Height, wa.Height);
      // These lines shift the form back so its right and bottom edges fit. For example, X 900 and
      // width 400 against a working-area right edge of 1280 give Right 1300, so X becomes 880.
      formbounds.X = formbounds.X - Math.Max(formbounds.Right - wa.Right, 0);
      formbounds.Y = formbounds.Y - Math.Max(formbounds.Bottom - wa.Bottom, 0);
      form.DesktopBounds = formbounds;
    }
    catch (InvalidCastException) {}
    
    // Any stored value other than "Maximized" restores the normal state.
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
    key.SetValue(form.Name + "Window", state);
    
    key.SetValue(form.Name + "X", formbounds.X);
    key.SetValue(form.Name + "Y", formbounds.Y);
    key.SetValue(form.Name + "H", formbounds.Height);
    key.SetValue(form.Name + "W", formbounds.Width);
    key.Close();
  }
  
  public void OnFormMoveResize(System.Object sender, System.EventArgs e) {
    // Skipping maximized, minimized and hidden states keeps formbounds at the normal-size bounds.
    if (form.WindowState == FormWindowState.Normal && form.Visible) {
      formbounds = form.DesktopBounds;
    }
  }
}
