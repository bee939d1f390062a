/*
 * A date-and-time picker built from five drop-down lists for year, month, day, hour and minute. On
 * first load it fills the lists and selects a start value chosen by a keyword, unless a host has
 * already called SetTime. On postback it checks whether the selected parts form a real date and
 * shows or hides the error label. SetTime clamps values between _MinValue and _MaxValue, GetTime
 * reads the selection back, and SelIndexChange passes list changes on through the Change event.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Ixvoto.Presentation.Web.Common;
using DictionaryFacade = Ixvoto.Dictionary.DictionaryFacade;

public class UC_DateTimePicker : WebUserControl
{
	protected Label lblDate;
	protected Label year;
	protected Label month;
	protected Label day;
	protected DropDownList yearValue;
	protected DropDownList monthValue;
	protected DropDownList dayValue;
	protected Label lblTime;
	protected Label hour;
	protected Label minute;
	protected DropDownList hourValue;
	protected DropDownList minuteValue;
	protected Label lblError;

	/// <summary>
	/// Upper clamp bound: if today's year is Y, this is December 31 of Y at 23:59. It is fixed when
	/// the control instance is created.
	/// </summary>
	protected DateTime _MaxValue = new DateTime(DateTime.Today.Year,12,31,23,59,0);
	/// <summary>
	/// Lower clamp bound: January 1 of Y-3, the oldest year LoadLists offers, so every clamped year
	/// can be found in yearValue.
	/// </summary>
	protected DateTime _MinValue = new DateTime(DateTime.Today.Year - 3,1,1,0,0,0);
	/// <summary>
	/// Set by SetTime(DateTime) once a value is selected, so Page_Load does not overwrite a time a
	/// host set before the control loaded.
	/// </summary>
	protected bool _timeAlreadySet = false;
	/// <summary>
	/// Keyword for SetTime(string). Only "Now" and "Today" are matched; any other value, including
	/// this empty default, selects a fixed fallback date that is clamped up to _MinValue when it is
	/// earlier.
	/// </summary>
	protected string _defaultValue = string.Empty;
    private bool _autoPostBack = true;

    public DateTime ControlTime
    {
        get { return GetTime(); }
    }

    public string ControlInit
    {
        set { _defaultValue = value; }
    }

    public bool Validate
    {
        get { return IsDate(); }
    }
    public DateTime MaxValue
    {
        get { return _MaxValue; }
    }
    public DateTime MinValue
    {
        get { return _MinValue; }
    }

    public bool Enabled
    {
        set 
        {
            year.Enabled = value; 
            month.Enabled = value; 
            day.Enabled = value; 
            hour.Enabled = value; 
            minute.Enabled = value; 
            yearValue.Enabled = value; 
            monthValue.Enabled = value; 
            dayValue.Enabled = value; 
            hourValue.Enabled = value; 
            minuteValue.Enabled = value;
        }
    }
	
	#region Behind Form

	protected virtual void Page_Init(object sender, System.EventArgs e) 
	{
		// Turns off automatic postback when AutoPostBack was set to false before the lists could
		// be reached.
		if(!_autoPostBack)
		{
			yearValue.AutoPostBack = false;
			monthValue.AutoPostBack = false;
			dayValue.AutoPostBack = false;
			hourValue.AutoPostBack = false;
			minuteValue.AutoPostBack = false;
		}
	}
	
	protected virtual void Page_Load(object sender, System.EventArgs e)
	{
		// The first request builds the lists; a postback only re-validates the current selection.
		// For example, day 31 with month 2 makes IsDate false and shows lblError.
		if (!IsPostBack) 
		{		
			SetLabels();

			if (! _timeAlreadySet)
			{
				LoadLists();
				SetTime(_defaultValue);
			}
			
			lblError.Visible     = false;
		}
		else 
		{
			// Then check for Changes
			if(! IsDate())
			{
				lblError.Visible = true; 
			}
            else
            {
                lblError.Visible = false; 
				
            }
		}
	} 

	public void LoadLists() 
	{ 
		// The lists are cleared first because SetTime calls this on every call, including its
		// clamping recursion, and items would otherwise be duplicated.
		yearValue.Items.Clear();
		monthValue.Items.Clear();
		dayValue.Items.Clear();
		hourValue.Items.Clear();
		minuteValue.Items.Clear();
		
		//Years
		yearValue.Items.Add(new ListItem(DateTime.Today.Year.ToString(),DateTime.Today.Year.ToString()));
		yearValue.Items.Add(new ListItem((DateTime.Today.Year - 1).ToString(),(DateTime.Today.Year - 1).ToString()));
		yearValue.Items.Add(new ListItem((DateTime.Today.Year - 2).ToString(),(DateTime.Today.Year - 2).ToString()));
		yearValue.Items.Add(new ListItem((DateTime.Today.Year - 3).ToString(),(DateTime.Today.Year - 3).ToString()));
		
		for(int i = 1; i <13 ; i ++)
		{
			monthValue.Items.Add(new ListItem(i.ToString(),i.ToString()));
		}

		// Days always run 1 to 31 whatever the month, so invalid combinations can be chosen;
		// IsDate catches them.
		for(int i = 1; i <32 ; i ++)
		{
			dayValue.Items.Add(new ListItem(i.ToString(),i.ToString()));
		}

		for(int i = 0; i <24 ; i ++)
		{
			hourValue.Items.Add(new ListItem(i.ToString(),i.ToString()));
		}
		for(int i = 0; i <60 ; i ++)
		{
			minuteValue.Items.Add(new ListItem(i.ToString(),i.ToString()));
		}
	}

	public virtual void SetTime(DateTime TimeToSet) 
	{ 
		LoadLists();

        // An out-of-range value calls SetTime again with the bound, which is in range, so the
        // recursion is at most one level deep. Seconds are dropped because the lists hold only
        // whole minutes.
        if (TimeToSet < _MinValue)
        {
            SetTime(_MinValue);
        }
        else if (TimeToSet > _MaxValue)
        {
            SetTime(_MaxValue);
        }
        else
        {
            yearValue.SelectedValue = TimeToSet.Year.ToString();
            monthValue.SelectedValue = TimeToSet.Month.ToString();
            dayValue.SelectedValue = TimeToSet.Day.ToString();
            hourValue.SelectedValue = TimeToSet.Hour.ToString();
            minuteValue.SelectedValue = TimeToSet.Minute.ToString();
            _timeAlreadySet = true;
        }
	}

	protected virtual void SetTime(String KeyWord) 
	{ 
        switch (KeyWord)
        {
			case "Now":
				SetTime(DateTime.Now);
				break;
			case "Today":
				SetTime(DateTime.Today);
				break;
			default:
				SetTime(new DateTime(2000, 1, 1));
				break;
		}
	}

	protected virtual DateTime GetTime() 
	{ 
		// An invalid selection yields DateTime.MinValue instead of throwing; callers can check
		// Validate first.
		if(IsDate())
		{
            return new DateTime(Convert.ToInt32(yearValue.SelectedValue), Convert.ToInt32(monthValue.SelectedValue), Convert.ToInt32(dayValue.SelectedValue), Convert.ToInt32(hourValue.SelectedValue), Convert.ToInt32(minuteValue.SelectedValue), 0);
        }
        else
		{
			return DateTime.MinValue;
		}
	}

	protected virtual bool IsDate() 
	{ 	
		try
		{
			// The DateTime constructor throws for impossible combinations such as 30 February, and
			// Convert throws on non-numeric text. Either failure becomes false.
			DateTime val = new DateTime(Convert.ToInt32(yearValue.SelectedValue), Convert.ToInt32(monthValue.SelectedValue), Convert.ToInt32(dayValue.SelectedValue), Convert.ToInt32(hourValue.SelectedValue), Convert.ToInt32(minuteValue.SelectedValue),0);
			return true;
		} 
		catch
		{
			return false;
		}
	}

	#endregion
	
	#region Event Handling
	
	/// <summary>
	/// Declare the delegates and the event.
	/// </summary>
	public event ChangeEventHandler Change;
	
	/// <summary>
	/// Declare the delegate.
	/// </summary>
	public delegate void ChangeEventHandler(object sender, System.EventArgs e);
	
	/// <summary>
	/// Handle the SelectedIndexchanged events of the dropdownlists.
	/// </summary>
	protected void SelIndexChange(object sender, System.EventArgs e) 
	{ 
		// Checking for null keeps the call from throwing when no handler is subscribed.
		if(Change != null)
		{
			Change(this, e); 
		}
	}

	#endregion
	
	#region Properties

	public bool AutoPostBack
	{
		get { return _autoPostBack; }
		set
		{
			_autoPostBack = value;

			// Only the year list is checked for null. The setter can run before the child lists
			// exist, and in that case Page_Init applies the stored flag later.
			if (yearValue != null)
			{
				yearValue.AutoPostBack = value;
				monthValue.AutoPostBack = value;
				dayValue.AutoPostBack = value;
				hourValue.AutoPostBack = value;
				minuteValue.AutoPostBack = value;
			}
		}
	}
	
	#endregion
	
	#region Labels and images

	protected override void SetLabels()
	{
		//TimePicker
		lblDate.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 445);
		year.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 205);
		month.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 206);
		day.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 797);
		lblTime.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 451);
		hour.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 0, 203);
		minute.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 554);
		lblError.Text=DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, 1, 640);
	}

	protected override void SetImages()
	{

	}
	#endregion
}
