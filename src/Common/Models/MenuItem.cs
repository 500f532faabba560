using System;

namespace Welronia.Apps.Common.Models
{
    /// <summary>
    /// An entry of the menu or the home screen; Type is the page or page model it opens.
    /// </summary>
    public class MenuItem
    {
        public string Icon { get; set; }

        public string Title { get; set; }

        public string Details { get; set; }

        public Type Type { get; set; }
    }
}
