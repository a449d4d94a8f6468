namespace RadControlsWinFormsApp1.Managers.Styles
{
    /// <summary>
    /// The style StyleManager applies to date pickers (DtPicker); it styles them as any control.
    /// </summary>
    public class DateTimeStyle : BaseStyle
    {
    }
}
