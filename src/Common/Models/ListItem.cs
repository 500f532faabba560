namespace Welronia.Apps.Common.Models
{
    /// <summary>
    /// An entry of a list read from an XML resource: Type names the page model it opens, Url the
    /// address it opens; either may be empty.
    /// </summary>
    public class ListItem
    {
        public string Title { get; set; }

        public string Details { get; set; }

        public string Type { get; set; }

        public string Url { get; set; }
    }
}
