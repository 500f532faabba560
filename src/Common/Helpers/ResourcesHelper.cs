using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Welronia.Apps.Common.Models;

namespace Welronia.Apps.Common.Helpers
{
    public static class ResourcesHelper
    {
        /// <summary>
        /// Reads an XML list embedded in this assembly, one Item element an entry with the
        /// attributes Title, Details, Type and Url, into list items in file order.
        /// </summary>
        public static List<ListItem> LoadListItemsFromXmlResource(string resourceName)
        {
            using (var stream = typeof(ResourcesHelper).GetTypeInfo().Assembly.GetManifestResourceStream(resourceName))
            {
                return XDocument.Load(stream).Root.Elements("Item")
                    .Select(item => new ListItem
                    {
                        Title = (string)item.Attribute("Title"),
                        Details = (string)item.Attribute("Details"),
                        Type = (string)item.Attribute("Type"),
                        Url = (string)item.Attribute("Url")
                    })
                    .ToList();
            }
        }
    }
}
