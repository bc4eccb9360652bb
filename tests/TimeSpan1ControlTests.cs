/*
 * Expects TimeSpan1Control construction to throw LicenseException. The assembly's tests run one at
 * a time.
 */
using System.ComponentModel;
using TimeSpan1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TimeSpan1ControlTests {
  [Fact]
  public void CreatingTheControlIsRefusedWithoutALicence() {
    Assert.Throws<LicenseException>(() => new TimeSpan1Control());
  }
}
