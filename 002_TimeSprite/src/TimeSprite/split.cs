using System;
using System.Collections;

public partial class TitleGroup {
  /// <summary>
  /// A window title is made of parts separated by " - ". Moves every member whose title has the
  /// part found in the most members' titles (at least two, and not this group's own common text;
  /// on a tie the part met first) into a new group with that part as its common text. Returns null
  /// and changes nothing when no part qualifies.
  /// </summary>
  public TitleGroup Split() {
    Hashtable counts;
    ArrayList order;
    ArrayList moved;
    IEnumerator en;
    title t;
    string[] parts;
    string best;
    int i;
    
    counts = new Hashtable();
    order = new ArrayList();
    en = members.GetEnumerator();
    while (en.MoveNext()) {
      parts = Parts((title) en.Current);
      for (i = 0; i < parts.Length; i++) {
        // A part repeated within one title counts once.
        if (parts[i] != common && Array.IndexOf(parts, parts[i]) == i) {
          if (counts[parts[i]] == null) {
            counts[parts[i]] = 0;
            order.Add(parts[i]);
          }
          counts[parts[i]] = (int) counts[parts[i]] + 1;
        }
      }
    }
    best = null;
    en = order.GetEnumerator();
    while (en.MoveNext()) {
      if ((int) counts[en.Current] >= 2 && (best == null || (int) counts[en.Current] > (int) counts[best])) {
        best = (string) en.Current;
      }
    }
    if (best == null) {
      return null;
    }
    moved = new ArrayList();
    en = Members.GetEnumerator();
    while (en.MoveNext()) {
      t = (title) en.Current;
      if (Array.IndexOf(Parts(t), best) >= 0) {
        moved.Add(t);
        members.Remove(t);
      }
    }
    return new TitleGroup(moved, best);
  }
  
  static string[] Parts(title t) {
    return t.WindowTitle.Split(new string[] {" - "}, StringSplitOptions.None);
  }
}
