/*
 * Groups title entries and supplies a descending sort order. A TitleGroup holds title objects with
 * an optional label, and sums their Obs values as its total time. Classify builds groups by
 * calling Split until it returns null, and at level 2 it runs Split again on each resulting group.
 * The reverser class compares in reverse order.
 */
using System;
using System.Collections;
using System.Globalization;

public partial class TitleGroup {
  ArrayList members;
  string common;
  
  public TitleGroup(ICollection Members, string Common) {
    members = new ArrayList(Members);
    common = Common;
  }
  
  public TitleGroup() {
    members = new ArrayList();
    common = string.Empty;
  }
  
  public TitleGroup(ICollection Members) {
    members = new ArrayList(Members);
    common = string.Empty;
  }
  
  public int TotalTime {
    get {
      IEnumerator en; 
      title t = null;
      
      en = members.GetEnumerator();
      int i = 0;
      while (en.MoveNext()) {
        t = (title) en.Current;
        i += t.Obs;
      }
      return i;
    }
  }
  
  public string Common {
    get {
      // With no label set, the group is named after the first member's WindowTitle, so this needs
      // at least one member.
      if (common == string.Empty) {
        return ((title) members[0]).WindowTitle;
      }
      else {
        return common;
      }
    }
    set {
      common = value;
    }
  }
  
  public ArrayList Members {
    get {
      // This returns a copy, so adding or removing items on it leaves the group unchanged, but the
      // title objects themselves are shared.
      return new ArrayList(members);
    }
  }
  
  public void Add(title Title) {
    members.Add(Title);
  }
  
  public void Add(TitleGroup Group) {
    members.AddRange(Group.members);
  }
  
  public void Add(ICollection Members) {
    members.AddRange(Members);
  }
  
  /// <summary>
  /// At level 2 every first-round group goes through a second round of Split, including this group
  /// if it still has members. Any other level returns the first round as it is.
  /// </summary>
  public ArrayList Classify(int level) {
    ArrayList groups = new ArrayList();
    ArrayList subgroups = null;
    TitleGroup s;
    TitleGroup subgroup = null;
    IEnumerator subgroupsEnum; 
    
    subgroups = new ArrayList();
    s = Split();
    while (s != null) {
      groups.Add(s);
      s = Split();
    }
    // Members that Split left behind stay in this group, which is added last.
    if (Members.Count > 0) {
      groups.Add(this);
    }
    if (level == 2) {
      subgroupsEnum = groups.GetEnumerator();
      while (subgroupsEnum.MoveNext()) {
        s = (TitleGroup) subgroupsEnum.Current;
        subgroup = s.Split();
        while (subgroup != null) {
          subgroups.Add(subgroup);
          subgroup = s.Split();
        }
        if (s.Members.Count > 0) {
          subgroups.Add(s);
        }
      }
    }
    else {
      subgroups = groups;
    }
    return subgroups;
  }
}

namespace TimeSprite {
  internal class reverser : IComparer {
    public reverser() {}

    public virtual int Compare(Object x, Object y) {
      // Swapping the arguments inverts the result, so sorting with this comparer gives descending
      // order, for example 3, 2, 1.
      return (new Comparer(CultureInfo.InvariantCulture)).Compare(y, x);
    }
  }
}
