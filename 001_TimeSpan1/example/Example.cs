/*
 * Builds a form sized to a TimeSpan1Control that holds three recorded times and runs it. If
 * licensing refuses to create the control, it prints the refusal and exits with 1.
 */
namespace TimeSpan1.Example
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Hosts a TimeSpan1Control on a form with a few recorded times.
	/// </summary>
	public class Example
	{
		[STAThread]
		static int Main()
		{
			Form form = new Form();
			TimeSpan1Control control;
			try
			{
				control = new TimeSpan1Control();
			}
			catch (LicenseException ex)
			{
				Console.Error.WriteLine(ex.Message);
				return 1;
			}
			// Today is midnight, so AddHours(-5) is 19:00 the day before.
			control.TimeRange = new DateTime[] {DateTime.Today.AddDays(-2), DateTime.Today.AddHours(-5), DateTime.Now};
			form.Text = "TimeSpan1 example";
			form.ClientSize = control.Size;
			form.Controls.Add(control);
			Application.Run(form);
			return 0;
		}
	}
}
