namespace PelvoDor.Objects
{
    /// <summary>
    /// Holds a single string value. Vehicle keeps a list of these.
    /// </summary>
    public class Site
    {
        public string Value { get; set; }
        public Site()
        {
        }
    }
}
