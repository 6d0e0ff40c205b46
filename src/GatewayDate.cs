using System;

namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Represents a Gateway supported date object.
    /// Holds a year (as a string to enable hundred/thousand separators) and BC or AD enum.
    /// </summary>
   public class GatewayDate
    {
       /// <summary>
       /// Year stays a string so separators survive, and it is never parsed here. It defaults to
       /// empty with DateType None.
       /// </summary>
       private string year = string.Empty;
       private SearchDate dateType;
       /// <summary>
       /// Sets the year as a string up to 4 digits and 2 separators
       /// </summary>
       public string Year
       {
           get { return year; }
           set { year = value; }
       }
       /// <summary>
       /// Sets the type of date
       /// </summary>
       public SearchDate DateType
       {
           get { return dateType; }
           set { dateType = value; }
       }
       /// <summary>
       /// Sets the year and date type (BC or AD)
       /// </summary>
       public GatewayDate(SearchDate dateType, String year)
       {
           this.year = year;
           this.dateType = dateType;
       }
    }
}
