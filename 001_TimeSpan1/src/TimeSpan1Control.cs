/*
 * A Windows Forms control for choosing a date-time range, either from a drop-down of preset spans
 * or by editing start and end date and time pickers, with back and forward buttons that step the
 * range. Preset choices and programmatic setters move the pickers inside BeginUpdate/EndUpdate
 * pairs. A stack tracks how deeply these nest, and while any pair is open the picker and combo
 * handlers stop treating changes as user edits. Only the outermost EndUpdate may raise
 * OnTimeChanged, and every EndUpdate redraws the summary label from ToString. selectedTime records
 * the last preset and decides both the label format and how far the step buttons move.
 */
namespace TimeSpan1
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infralution.Licensing;

	public delegate void TimeChangedEventHandler(object sender, System.EventArgs e);

	[LicenseProvider(typeof(EncryptedLicenseProvider))]
	public class TimeSpan1Control : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The numeric order matters: the step buttons switch on selectedTime minus one, so each
		/// mode is handled by the case of the member just below it.
		/// </summary>
		public enum TimeSpans
		{
			All  = 0,
			MostRecent = 1,
			Today = 2,
			ThisWeek = 3,
			ThisMonth = 4, 
			ThisYear = 5,
			Custom = 6
		}
		private System.Windows.Forms.Label lblTime;
		/// <summary>
		/// Last chosen mode. It stays unchanged while the step buttons force the combo to "Custom
		/// Dates" under an open update, so repeated presses keep stepping by the same amount.
		/// </summary>
		public TimeSpans selectedTime;

		public event TimeChangedEventHandler OnTimeChanged;
		private System.Windows.Forms.Button DecrFrom;
		private System.Windows.Forms.Button IncrTo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker ToTime;
		private System.Windows.Forms.DateTimePicker ToDate;
		private System.Windows.Forms.DateTimePicker FromTime;
		private System.Windows.Forms.DateTimePicker FromDate;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label3;
		
		/// <summary>
		/// Known times, sorted ascending by the TimeRange setter.
		/// </summary>
		private DateTime[] times;
		/// <summary>
		/// Indices into times for the pair shown by All or Most Recent, moved together by the step
		/// buttons.
		/// </summary>
		private int fromTime;
		private int toTime;
		private bool updateInProgress = false;
		/// <summary>
		/// Depth of nested BeginUpdate calls; the stack holds only placeholder objects and serves
		/// as a counter.
		/// </summary>
		private Stack updateStack;
		static string licenceParameters;
		static System.ComponentModel.LicenseContext lastDesignContext;
		static bool licenseChecked = false;

		private System.ComponentModel.Container components = null;

		public TimeSpan1Control()
		{
			// The licence is checked once a run, and again for each new design-time context.
			if (!licenseChecked || (LicenseManager.UsageMode == LicenseUsageMode.Designtime && LicenseManager.CurrentContext != lastDesignContext))
			{
				LicenseManager.Validate(typeof(TimeSpan1Control));
				licenseChecked = true;
				if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
					lastDesignContext = LicenseManager.CurrentContext;
			}
			InitializeComponent();
			// Starting empty lets the length checks in the getter and handlers work before any
			// range is given.
			this.times = new DateTime[0];
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		public DateTime[] TimeRange
		{
			get
			{
				// Returns a copy, so callers cannot reorder or edit the internal array.
				DateTime[] t = new DateTime[ times.Length];
				times.CopyTo(t,0);
				return t;
			}
			set
			{
				BeginUpdate();
				// GetUpperBound(0) is 0 only for a one-element array, which is replaced by the
				// current time rather than kept; an empty array gives -1 and is copied as empty.
				if (value.GetUpperBound(0) == 0)
				{
					times = new DateTime[1];
					times[0] = DateTime.Now;
				}
				else
				{
					times = new DateTime[value.Length];
					value.CopyTo(times,0);
					// Sorting keeps index 0 the earliest and the last index the latest, which All
					// and Most Recent rely on.
					Array.Sort(times);
				}
				comboBox1.Items.Clear();
				// Most Recent is offered only when more than two times exist.
				if (times.Length > 2)
					comboBox1.Items.AddRange(new object[]{"All", "Most Recent", "Today", "This Week", "This Month", "This Year", "Custom Dates"});
				else
					comboBox1.Items.AddRange(new object[]{"All", "Today", "This Week", "This Month", "This Year", "Custom Dates"});
				EndUpdate(true);
			}

		}
		public DateTime StartTime
		{
			get
			{
				// Joins the date part of FromDate with the time of day of FromTime; e.g. 3 Mar
				// 09:00 in the date picker and 1 Jan 14:30 in the time picker give 3 Mar 14:30.
				return FromDate.Value.Date + FromTime.Value.TimeOfDay;
			}
			set
			{
				BeginUpdate();
				FromDate.Value = value;
				FromTime.Value = value;
				// Passing true keeps programmatic sets from raising OnTimeChanged.
				EndUpdate(true);
			}
		}
		public DateTime EndTime
		{
			get
			{
				return this.ToDate.Value.Date + this.ToTime.Value.TimeOfDay;
			}
			set
			{
				BeginUpdate();
				ToDate.Value = value;
				ToTime.Value = value;
				EndUpdate(true);
			}
		}
		public void SetSpan(TimeSpans span)
		{
			// Setting the combo text under an open update lets OnSelectTimespan, through the
			// selection change, compute the range; All, MostRecent and Custom all fall to "All".
			BeginUpdate();
			switch (span)
			{
				case TimeSpans.Today:
					comboBox1.Text = "Today";
					break;
				case TimeSpans.ThisWeek:
					comboBox1.Text = "This Week";
					break;			
				case TimeSpans.ThisMonth:
					comboBox1.Text = "This Month";
					break;			
				case TimeSpans.ThisYear:
					comboBox1.Text = "This Year";
					break;			
				default:
					comboBox1.Text = "All";
					break;			
			}
			EndUpdate(true);
		}
		public void SetSpan(DateTime Start, DateTime End)
		{
			// Equal start and end are allowed, and the check runs before any picker changes.
			if (End < Start)
			{
				throw new ApplicationException("Timespan end is before start");
			}
			BeginUpdate();
			StartTime = Start;
			EndTime = End;
			EndUpdate(true);
		}
		/// <summary>
		/// Each call must be matched by one EndUpdate; the stack is created on first use.
		/// </summary>
		public void BeginUpdate()
		{
			if (updateStack == null)
				updateStack = new Stack();
			object o = new object();
			updateStack.Push(o);
			updateInProgress = true;

		}
		public void EndUpdate(bool SuppressEvent)
		{
			// Pop fails if there was no matching BeginUpdate.
			updateStack.Pop();
			// Only the outermost EndUpdate clears the flag and may raise the event; the label is
			// refreshed on every call, nested or not.
			if (updateStack.Count == 0)
			{
				updateInProgress = false;
				if (!SuppressEvent && OnTimeChanged != null) 
					OnTimeChanged(this, new System.EventArgs());
			}
			SetLblDate();

		}
		public void EndUpdate()
		{
			// Ending an update this way raises OnTimeChanged when it is the outermost one.
			EndUpdate(false);
		}

		public override string ToString()
		{
			switch (selectedTime)
			{
				case TimeSpans.Today:
					return this.StartTime.ToString("D");
				case TimeSpans.ThisWeek:
					// ToDate holds start plus seven days at midnight, so the last day shown is
					// start plus six.
					return this.StartTime.ToString("D") + " - " + this.StartTime.AddDays(6).ToString("D");
				case TimeSpans.ThisMonth:
					return this.StartTime.ToString("MMMM, yyyy");
				case TimeSpans.ThisYear:
					return this.StartTime.ToString("yyyy");
				default:
					// All, Most Recent and Custom show both ends with date and short time.
					return this.StartTime.ToString("ddd, d MMM yyyy ") + this.StartTime.ToString("t") + " - " + this.EndTime.ToString("ddd, d MMM yyyy ") + this.EndTime.ToString("t");
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer layout; it wires the combo selection to OnSelectTimespan, the two buttons to
		/// MoveBackwards and MoveForwards, and each picker's Validating and Validated events to
		/// ValidateDate and OnTimeValueChanged. Its initial list has no Most Recent entry.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimeSpan1Control));
			this.DecrFrom = new System.Windows.Forms.Button();
			this.IncrTo = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.ToTime = new System.Windows.Forms.DateTimePicker();
			this.ToDate = new System.Windows.Forms.DateTimePicker();
			this.FromTime = new System.Windows.Forms.DateTimePicker();
			this.FromDate = new System.Windows.Forms.DateTimePicker();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// DecrFrom
			// 
			this.DecrFrom.Image = ((System.Drawing.Image)(resources.GetObject("DecrFrom.Image")));
			this.DecrFrom.Location = new System.Drawing.Point(140, 12);
			this.DecrFrom.Name = "DecrFrom";
			this.DecrFrom.Size = new System.Drawing.Size(28, 28);
			this.DecrFrom.TabIndex = 20;
			this.DecrFrom.Click += new System.EventHandler(this.MoveBackwards);
			// 
			// IncrTo
			// 
			this.IncrTo.Image = ((System.Drawing.Image)(resources.GetObject("IncrTo.Image")));
			this.IncrTo.Location = new System.Drawing.Point(504, 12);
			this.IncrTo.Name = "IncrTo";
			this.IncrTo.Size = new System.Drawing.Size(28, 28);
			this.IncrTo.TabIndex = 70;
			this.IncrTo.Click += new System.EventHandler(this.MoveForwards);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(340, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 15;
			this.label2.Text = "End";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(172, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 14;
			this.label1.Text = "Start";
			// 
			// ToTime
			// 
			this.ToTime.AccessibleDescription = "F";
			this.ToTime.CustomFormat = "HH:mm";
			this.ToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ToTime.Location = new System.Drawing.Point(436, 16);
			this.ToTime.Name = "ToTime";
			this.ToTime.ShowUpDown = true;
			this.ToTime.Size = new System.Drawing.Size(64, 20);
			this.ToTime.TabIndex = 60;
			this.ToTime.Value = new System.DateTime(2006, 1, 25, 14, 49, 0, 0);
			this.ToTime.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateDate);
			this.ToTime.Validated += new System.EventHandler(this.OnTimeValueChanged);
			// 
			// ToDate
			// 
			this.ToDate.CustomFormat = "";
			this.ToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ToDate.Location = new System.Drawing.Point(340, 16);
			this.ToDate.Name = "ToDate";
			this.ToDate.Size = new System.Drawing.Size(96, 20);
			this.ToDate.TabIndex = 50;
			this.ToDate.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateDate);
			this.ToDate.Validated += new System.EventHandler(this.OnTimeValueChanged);
			// 
			// FromTime
			// 
			this.FromTime.CustomFormat = "HH:mm";
			this.FromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.FromTime.Location = new System.Drawing.Point(268, 16);
			this.FromTime.Name = "FromTime";
			this.FromTime.ShowUpDown = true;
			this.FromTime.Size = new System.Drawing.Size(64, 20);
			this.FromTime.TabIndex = 40;
			this.FromTime.Value = new System.DateTime(2006, 1, 25, 14, 49, 0, 0);
			this.FromTime.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateDate);
			this.FromTime.Validated += new System.EventHandler(this.OnTimeValueChanged);
			// 
			// FromDate
			// 
			this.FromDate.CustomFormat = "";
			this.FromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.FromDate.Location = new System.Drawing.Point(172, 16);
			this.FromDate.Name = "FromDate";
			this.FromDate.Size = new System.Drawing.Size(96, 20);
			this.FromDate.TabIndex = 30;
			this.FromDate.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateDate);
			this.FromDate.Validated += new System.EventHandler(this.OnTimeValueChanged);
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Items.AddRange(new object[] {
														   "All",
														   "Today",
														   "This Week",
														   "This Month",
														   "This Year",
														   "Custom Dates"});
			this.comboBox1.Location = new System.Drawing.Point(0, 16);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(124, 21);
			this.comboBox1.TabIndex = 10;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.OnSelectTimespan);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 19;
			this.label3.Text = "Select Times";
			// 
			// lblTime
			// 
			this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTime.Location = new System.Drawing.Point(172, 40);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(332, 23);
			this.lblTime.TabIndex = 81;
			this.lblTime.Text = "Date/Time";
			this.lblTime.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// TimeSpan1Control
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblTime,
																		  this.label3,
																		  this.comboBox1,
																		  this.DecrFrom,
																		  this.IncrTo,
																		  this.label2,
																		  this.label1,
																		  this.ToTime,
																		  this.ToDate,
																		  this.FromTime,
																		  this.FromDate});
			this.Name = "TimeSpan1Control";
			this.Size = new System.Drawing.Size(532, 64);
			this.ResumeLayout(false);

		}
		#endregion
		private void OnSelectTimespan(object sender, System.EventArgs e)
		{
			// A user choice of Custom Dates only records the mode and leaves the pickers alone;
			// under an open update the text falls into the else branch, matches nothing and
			// selectedTime is kept.
			if (comboBox1.Text.Equals("Custom Dates") && !updateInProgress)
				selectedTime = TimeSpans.Custom;
		    else
			{
				this.BeginUpdate();
				if (comboBox1.Text.Equals("Today"))
				{
					this.FromDate.Value = DateTime.Today;
					this.ToDate.Value = DateTime.Today.AddDays(1);
					// Time pickers take the same full values, so preset ranges start and end at
					// midnight.
					this.FromTime.Value = this.FromDate.Value;
					this.ToTime.Value = this.ToDate.Value;
					selectedTime = TimeSpans.Today;
				}
				else if (comboBox1.Text.Equals("This Week"))
				{
					// DayOfWeek counts Sunday as 0, so a Wednesday steps back 3 days to Sunday and
					// the range ends the next Sunday.
					this.FromDate.Value = DateTime.Today.AddDays((int) DateTime.Today.DayOfWeek * -1);
					this.ToDate.Value = this.FromDate.Value.AddDays(7);
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					selectedTime = TimeSpans.ThisWeek;
				}
				else if (comboBox1.Text.Equals("This Month"))
				{

					// Steps back to the 1st, e.g. 14 days on the 15th, then adds the month's
					// length to reach the 1st of the next month.
					this.FromDate.Value = DateTime.Today.AddDays((DateTime.Today.Day -1) * -1);
					this.ToDate.Value = this.FromDate.Value.AddDays(DateTime.DaysInMonth(DateTime.Today.Year,DateTime.Today.Month));
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					selectedTime = TimeSpans.ThisMonth;
				}
				else if (comboBox1.Text.Equals("This Year"))
				{
					// Steps back to 1 January; the range ends at 1 January of the next year.
					this.FromDate.Value = DateTime.Today.AddDays((DateTime.Today.DayOfYear -1) * -1);
					this.ToDate.Value = this.FromDate.Value.AddYears(1);
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					selectedTime = TimeSpans.ThisYear;
				}
				else if (times.Length >0)
				{
					if (comboBox1.Text.Equals("All"))
					{
						fromTime = 0;
						toTime = times.Length -1;
						this.FromDate.Value = times[fromTime];
						this.ToDate.Value = times[toTime];
						this.FromTime.Value= this.FromDate.Value;
						this.ToTime.Value= this.ToDate.Value;
						selectedTime = TimeSpans.All;
					}
					else if (comboBox1.Text.Equals("Most Recent"))
					{
						// The last two sorted times; with a single time both indices are 0.
						if (times.Length >1)
						{
							fromTime = times.Length -2;
							toTime = times.Length -1;
						}
						else 
						{
							fromTime = 0;
							toTime =0;
						}

						this.FromDate.Value = times[fromTime];
						this.ToDate.Value = times[toTime];
						this.FromTime.Value= this.FromDate.Value;
						this.ToTime.Value= this.ToDate.Value;
						selectedTime = TimeSpans.MostRecent;
					}
				}
				// Raises OnTimeChanged only when no caller holds an update, as for a direct user
				// choice.
				this.EndUpdate();
			}
			// All already covers the whole list, so stepping is disabled; this runs after both
			// branches.
			if (comboBox1.Text.Equals("All"))
			{
				this.IncrTo.Enabled = false;
				this.DecrFrom.Enabled = false;
			}
			else
			{
				this.IncrTo.Enabled = true;
				this.DecrFrom.Enabled = true;
			}

		}
		/// <summary>
		/// Runs after a picker validates; a user edit switches the mode to Custom and, as the
		/// outermost update, raises OnTimeChanged.
		/// </summary>
		private void OnTimeValueChanged(object sender, System.EventArgs e)
		{
			if (!updateInProgress)
			{
				this.BeginUpdate();
				comboBox1.Text = "Custom Dates";
				selectedTime = TimeSpans.Custom;
				this.EndUpdate();
			}

		}
		private void MoveBackwards(object sender, System.EventArgs e)
		{
			this.BeginUpdate();
			// Forcing the text here does not change selectedTime, because OnSelectTimespan sees
			// the open update.
			comboBox1.Text = "Custom Dates";
			// Offset by one: Most Recent walks the times list, Today steps a day, This Week seven
			// days, This Month a calendar month, This Year a year, Custom its own length; All
			// matches no case and nothing moves.
			switch (selectedTime -1)
			{
				case TimeSpans.All:
					comboBox1.Text = "Custom Dates";
					// With five times at indices 3 and 4, a press shows times 2 and 3; at index 0
					// it stops.
					if (fromTime > 0)
					{
						fromTime--;
						toTime--;

						this.FromDate.Value = times[fromTime];
						this.ToDate.Value = times[toTime];
						this.FromTime.Value= this.FromDate.Value;
						this.ToTime.Value= this.ToDate.Value;
					}
					
					break;
				case TimeSpans.MostRecent:
					comboBox1.Text = "Custom Dates";
					// The old start becomes the new end before the start moves back, so the order
					// of these two lines matters.
					this.ToDate.Value = this.FromDate.Value;
					this.FromDate.Value = this.FromDate.Value.AddDays(-1);
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					break;
				case TimeSpans.Today:
					comboBox1.Text = "Custom Dates";
					this.ToDate.Value = this.FromDate.Value;
					this.FromDate.Value = this.FromDate.Value.AddDays(-7);
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					break;
				case TimeSpans.ThisWeek:
					comboBox1.Text = "Custom Dates";
					this.FromDate.Value = this.FromDate.Value.AddMonths(-1);
					// With the start on the 1st, 1 March becomes 1 February and, in a 29-day
					// February, the range ends on 1 March.
					this.ToDate.Value = this.FromDate.Value.AddDays(DateTime.DaysInMonth(this.FromDate.Value.Year,this.FromDate.Value.Month));
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					break;
				case TimeSpans.ThisMonth:
					comboBox1.Text = "Custom Dates";
					this.ToDate.Value = this.FromDate.Value;
					this.FromDate.Value = this.FromDate.Value.AddYears(-1);
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					break;
				case TimeSpans.ThisYear:
					// Start minus end is negative, so adding it shifts both ends back by the range
					// length; e.g. 09:00 to 11:00 becomes 07:00 to 09:00.
					TimeSpan ts = new TimeSpan(this.StartTime.Ticks -this.EndTime.Ticks);
					this.ToDate.Value = this.EndTime.Add(ts);
					this.FromDate.Value = this.StartTime.Add(ts);
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					break;
			}
			this.EndUpdate();
		}
		private void MoveForwards(object sender, System.EventArgs e)
		{
			this.BeginUpdate();
			comboBox1.Text = "Custom Dates";
			switch (selectedTime -1)
			{
				case TimeSpans.All:
					comboBox1.Text = "Custom Dates";
					// Stops once the later index reaches the last time; an empty list gives -1, so
					// nothing moves.
					if (toTime < times.Length - 1)
					{
						fromTime ++;
						toTime ++;

						this.FromDate.Value = times[fromTime];
						this.ToDate.Value = times[toTime];
						this.FromTime.Value= this.FromDate.Value;
						this.ToTime.Value= this.ToDate.Value;
					}
					break;
				case TimeSpans.MostRecent:
					comboBox1.Text = "Custom Dates";
					// The old end becomes the new start before the end moves forward.
					this.FromDate.Value = this.ToDate.Value;
					this.ToDate.Value = this.ToDate.Value.AddDays(1);
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					break;
				case TimeSpans.Today:
					comboBox1.Text = "Custom Dates";
					this.FromDate.Value = this.ToDate.Value;
					this.ToDate.Value = this.ToDate.Value.AddDays(7);
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					break;
				case TimeSpans.ThisWeek:
					comboBox1.Text = "Custom Dates";
					this.FromDate.Value = this.FromDate.Value.AddMonths(1);
					this.ToDate.Value = this.FromDate.Value.AddDays(DateTime.DaysInMonth(this.FromDate.Value.Year,this.FromDate.Value.Month));
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					break;
				case TimeSpans.ThisMonth:
					comboBox1.Text = "Custom Dates";
					this.FromDate.Value = this.ToDate.Value;
					this.ToDate.Value = this.ToDate.Value.AddYears(1);
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					break;
				case TimeSpans.ThisYear:
					// End minus start is positive, so both ends shift forward by the range length.
					TimeSpan ts = new TimeSpan(this.EndTime.Ticks -this.StartTime.Ticks);
					this.ToDate.Value = this.EndTime.Add(ts);
					this.FromDate.Value = this.StartTime.Add(ts);
					this.FromTime.Value= this.FromDate.Value;
					this.ToTime.Value= this.ToDate.Value;
					break;
			}
			this.EndUpdate();

		}		
		private void ValidateDate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only user edits are checked; cancelling keeps focus on the picker, so its Validated
			// handler does not run.
			if (!updateInProgress)
			{
				if (this.StartTime > this.EndTime)
				{
					System.Windows.Forms.MessageBox.Show("Start time must be before end time", "Invalid Times");
					e.Cancel = true;
				}
			}
		}
		private void SetLblDate()
		{
			// Called from every EndUpdate, so the label follows selectedTime and the pickers.
			lblTime.Text = this.ToString();
		}
		
	}

}
