namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Not currently used - reserved for future build.
    /// </summary>
    public enum RecordTypes
    {
        /// <summary>
        /// As the only member, None is also the default value of any RecordTypes field.
        /// </summary>
        None
    }
}
