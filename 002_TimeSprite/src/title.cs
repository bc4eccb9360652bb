/// <summary>
/// One recorded window title and how many times it was observed.
/// </summary>
public class title {
  string windowTitle;
  int obs;
  
  public title(string WindowTitle, int Obs) {
    windowTitle = WindowTitle;
    obs = Obs;
  }
  
  public string WindowTitle {
    get {
      return windowTitle;
    }
  }
  
  public int Obs {
    get {
      return obs;
    }
    set {
      obs = value;
    }
  }
}
