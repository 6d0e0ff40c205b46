/*
 * Named historical periods that MessageHandler maps from exact label strings; AllPeriods is zero,
 * the default for unrecognised labels.
 */
namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Represents historical time periods
    /// </summary>
    public enum PeriodType
    {
        AllPeriods,
        Modern,
        Victorian,
        Georgian,
        Stuart,
        Tudor,
        Medieval,
        AngloSaxon,
        Roman,
        IronAge,
        BronzeAge,
        StoneAge        
    }
}
