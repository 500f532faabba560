/*
 * Loads the additional resources list from an XML resource embedded in the assembly when the page
 * model is initialised, and exposes it for binding.
 */
using System.Collections.Generic;
using FreshMvvm;
using Welronia.Apps.Common.Helpers;
using Welronia.Apps.Common.Models;

namespace Welronia.Apps.BTgl.PageModels
{
    public class ResourcesPageModel : FreshBasePageModel
    {
        private List<ListItem> _resources;

        public List<ListItem> Resources
        {
            get
            {
                return _resources;
            }
            set
            {
                // Skips the notification when the same list instance is assigned again.
                if (_resources == value)
                {
                    return;
                }

                _resources = value;
                RaisePropertyChanged("Resources");
            }
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            this.Resources = ResourcesHelper.LoadListItemsFromXmlResource("Welronia.Apps.BTgl.Resources.ResourceItems.xml");
        }
    }
}
