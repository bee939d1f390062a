using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Dictionary;
using Ixvoto.Renvora.Enums;


/// <summary>
/// Short date picker that offers only the current year and the previous year. The time of day is
/// always midnight.
/// </summary>
public class UC_DateTimePickerShort : UC_DateTimePicker
{
    #region Diseñador de Web Forms generado

    protected System.Web.UI.HtmlControls.HtmlTableRow ErrRow;


    #endregion
    
    protected System.Web.UI.WebControls.Label error;

    #region Methods

    #region Page Events
    /// <summary>
    /// Inicializaciones del Control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            SetLabels();
            // The lists are filled once, on the first load. On postbacks their items and
            // selections come back from ViewState.
            yearValue.Items.Clear(); monthValue.Items.Clear(); dayValue.Items.Clear();

            yearValue.Items.Add(new ListItem(DateTime.Today.Year.ToString(), DateTime.Today.Year.ToString()));
            yearValue.Items.Add(new ListItem((DateTime.Today.Year - 1).ToString(), (DateTime.Today.Year - 1).ToString()));
            
            for (int i = 1; i < 13; i++)
            {
                monthValue.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }

            // Every month gets days 1 to 31, so combinations such as 31/2 can be selected. IsDate
            // rejects them and the error row is shown.
            for (int i = 1; i < 32; i++)
            {
                dayValue.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }

            // Se establece el tiempo que se pasó por parámetro
            _MinValue = new DateTime(Convert.ToInt32(yearValue.Items[1].Value), 1, 1, 0, 0, 0);
            // The valid range runs from 1 January of last year to 31 December of this year. For
            // example, in 2024 it is 2023-01-01 to 2024-12-31.
            _MaxValue = new DateTime(Convert.ToInt32(yearValue.Items[0].Value), 12, 31, 0, 0, 0);
            SetTime(_defaultValue);
            ErrRow.Visible = false;
        }
        else
        {
            // On a postback the error row is shown only when the selected day, month and year do
            // not form a real date.
            ErrRow.Visible = !IsDate();
        }
    }

    #endregion Page Events

    #region SetTime
    ///<summary>
    ///Establece la Fecha en los controles del DateTimePicker
    ///</summary>
    public override void SetTime(System.DateTime TimeToSet)
    {
        // Out-of-range values are clamped to the nearest limit. The recursive call then always
        // lands in the else branch, because _MinValue and _MaxValue are inside the range.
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
        }
    }

    ///<summary>
    ///Establece la Fecha en los controles del DateTimePicker en función de un keyWord 
    ///que representa la fecha actual, hoy, nunca, o cualquier fecha
    ///</summary>
    protected override void SetTime(string KeyWord)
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
                // Any other keyword gives 2000-01-01. That is earlier than _MinValue, so the
                // picker shows 1 January of last year.
                SetTime(new DateTime(2000, 1, 1));
                break;
        }
    }
    #endregion SetTime

    #region GetTime
    /// <summary>
    /// Devuelve la Fecha en función de los elementos del Control
    /// </summary>
    /// <returns></returns>
    protected override DateTime GetTime()
    {
        if (IsDate())
        {
            return new DateTime(Convert.ToInt32(yearValue.SelectedValue), Convert.ToInt32(monthValue.SelectedValue),
                Convert.ToInt32(dayValue.SelectedValue), 0, 0, 0);
        }
        else
        {
            // An invalid selection returns DateTime.MinValue instead of throwing, so callers need
            // to check for it.
            return DateTime.MinValue;
        }
    }
    #endregion GetTime

    #region IsDate
    /// <summary>
    /// Controla la fecha para que sea unocorrecto generando una excepción
    /// </summary>
    /// <returns></returns>
    protected override bool IsDate()
    {
        try
        {
            // The DateTime constructor throws on impossible dates such as 30 February. The catch
            // turns that into false.
            DateTime dt = new DateTime(Convert.ToInt32(yearValue.SelectedValue), Convert.ToInt32(monthValue.SelectedValue),
                Convert.ToInt32(dayValue.SelectedValue), 0, 0, 0);
            return true;
        }
        catch
        {
            return false;
        }
    }
    #endregion IsDate

    #region SetLabels
    ///<summary>
    ///Establece los Label del Control (the texts UC_DateTimePicker shows for the same labels)
    ///</summary>
    protected override void SetLabels()
    {
        year.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 0, 205);
        month.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 0, 206);
        day.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 797);
        error.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 640);
    }
    #endregion SetLabels

    #endregion Methods
}
